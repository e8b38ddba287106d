namespace VMaxAdiOS
{
	/// <summary>
	/// State of the VMaxAdView.
	/// </summary>
    public enum VMaxAdState
	{
		/// <summary>
		/// Error is -1, so default() yields RequestSent (0), not Error; an unset state field is not
		/// a sign that a request went out.
		/// </summary>
		VMaxAdState_Error = -1,     ///!< when you get VMaxAdState_Error, it is not due to request failure like no ads. This denotes some internal issue
		VMaxAdState_RequestSent = 0,///!< VMaxAdState_RequestSent, request sent to server. Transitionary state.
		VMaxAdState_Cached = 1,		///!< VMaxAdState_CacheSuccessful
		VMaxAdState_CacheFailed = 2,///!< VMaxAdState_CacheFailed
		VMaxAdState_Loaded = 3,		///!< VMaxAdState_Loaded, Ad is loaded successfully. This is the start state of an adunit.
		VMaxAdState_Failed = 4      ///!< VMaxAdState_Failed, Failed state of ad request. This is the end state, if you get this state, dont show the ad.
	}
}
