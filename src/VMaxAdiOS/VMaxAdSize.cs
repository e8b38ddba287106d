namespace VMaxAdiOS
{
	/// <summary>
	/// Specify the size of the webview. Along with VMaxAdOrientation, changes the size of the WebView.
	/// E.g. if you specify VMaxAdSize._728x90 you will get a 728x90 webview
	/// if you specify VMaxAdSize._728x90 and VMaxAdOrientation_Portrait, you will get a 90x728 webveiw
	/// </summary>
	public enum VMaxAdSize
	{
		/// <summary>
		/// none is 0 and is the default; the sizes carry explicit values 1 to 9, so reordering
		/// lines keeps them.
		/// </summary>
		none = 0,  ///!< none
		_320x50 = 1,  ///!< _320x50
		_728x90 = 2,   ///!< _728x90
		_300x250 = 3,  ///!< _300x250
		_480x320 = 4,  ///!< _480x320
		_320x480 = 5,  ///!< _320x480
		_480x800 = 6,  ///!< _480x800
		_800x480 = 7,  ///!< _800x480
		_1024x600 = 8, ///!< _1024x600
		_600x1024 = 9  ///!< _600x1024
	}
}
