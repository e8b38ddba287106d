namespace VMaxAdiOS
{
	/// <summary>
	/// User Gender for VMaxConfiguration
	/// </summary>
	public enum VMaxUserGender
	{
		/// <summary>
		/// Values are character codes, so casting a member to char gives 'M' or 'F'.
		/// </summary>
		Male = 'M',   ///!< Male
		Female = 'F'  ///!< Female
	}
}
