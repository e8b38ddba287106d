namespace VMaxAdiOS
{
	/// <summary>
	/// Specify the position of the video ad.
	/// </summary>
	public enum VMaxAdPosition
	{
		/// <summary>
		/// Top is 0 and therefore the default for an unset field.
		/// </summary>
		Top = 0,      ///!< Top
		Bottom   = 1  ///!< Bottom
	}
}
