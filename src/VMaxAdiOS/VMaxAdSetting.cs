using System;

namespace VMaxAdiOS
{
	/// <summary>
	/// Type of setting to be used with UpdateSetting function.
	/// </summary>
	public enum VMaxAdSetting
	{
		/// <summary>
		/// The only member; 0 is also what default() yields.
		/// </summary>
		VMaxAdView_AdSize = 0, ///!< VMaxAdView_AdSize

	}
}
