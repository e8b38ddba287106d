namespace VMaxAdiOS
{
	/// <summary>
	/// Specify Ad errors
	/// </summary>
	public enum VMaxAdError
	{
		/// <summary>
		/// Values are negative, -100 to -98; 0 is not a named error.
		/// </summary>
		VMaxAdError_ConnectionFailed = -100, ///!< VMaxAdError_ConnectionFailed
		VMaxAdError_NoFill			= -99,	///!< VMaxAdError_NoFill
		VMaxAdError_LoadingFailed =	-98     ///!< VMaxAdError_LoadingFailed
	}
}
