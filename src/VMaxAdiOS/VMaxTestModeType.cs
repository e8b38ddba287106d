namespace VMaxAdiOS
{
	/// <summary>
	/// Specify the test mode type of SDK.
	/// </summary>
	public enum VMaxTestModeType
	{
		/// <summary>
		/// Test_Mode_Not_Available is 0, the value an unset field holds.
		/// </summary>
		Test_Mode_Not_Available = 0,                            ///!< Test mode not available
		Test_Mode_via_ADVID = 1,                                ///!< Test mode via ADVID
		Test_Mode_via_ID_FROM_NETWORKS = 2,
		Test_Mode_via_ID_FOR_ALL_DEVICES = 3
	}
}
