namespace VMaxAdiOS
{
	/// <summary>
	/// Specify the placement of the close button of an ad.
	/// </summary>
	public enum VMaxAdCloseButtonPlacement
	{
		/// <summary>
		/// None is 0, which is also the default for an unset field.
		/// </summary>
		VMaxAdCloseButtonPlacement_None = 0,
		VMaxAdCloseButtonPlacement_TopRight = 1,
		VMaxAdCloseButtonPlacement_TopLeft = 2,
		VMaxAdCloseButtonPlacement_BottomRight = 3,
		VMaxAdCloseButtonPlacement_BottomLeft = 4
	}
}
