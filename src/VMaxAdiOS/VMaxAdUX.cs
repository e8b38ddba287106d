namespace VMaxAdiOS
{
	/// <summary>
	/// User Experience of a Video Ad. While initializing VmaxAdViews, the difference is used them
	/// </summary>
	public enum VMaxAdUX
	{
		/// <summary>
		/// Values skip 2: INLINE_DISPLAY is 3 and NATIVE is 4, set explicitly.
		/// </summary>
		VMaxAdUX_Interstitial = 0, ///!< VMaxAdUX_Interstitial
		VMaxAdUX_Banner  = 1,      ///!< VMaxAdUX_Banner
		VMaxAdUX_INLINE_DISPLAY = 3,
		VMaxAdUX_NATIVE = 4
	}
}
