namespace VMaxAdiOS
{
	/// <summary>
	/// Specify the orientation of ad unit.
	/// </summary>
	public enum VMaxAdOrientation
	{
		/// <summary>
		/// Adaptive is 0; Portrait and Landscape follow as 1 and 2.
		/// </summary>
		VMaxAdOrientation_Adaptive = 0,  ///!< VMaxAdOrientation_Adaptive
		VMaxAdOrientation_Portrait,      ///!< VMaxAdOrientation_Portrait
		VMaxAdOrientation_Landscape      ///!< VMaxAdOrientation_Landscape
	}
}
