namespace VMaxAdiOS.NativeCallbacks
{
	/// <summary>
	/// Callbacks currently used for delegates received from native iOS
	/// </summary>
	public delegate void VMaxAdCallback(int VMaxAdRef);
	public delegate void VMaxAdCallbackWithInt(int VMaxAdRef, int value);
	public delegate void VMaxAdCallbackWithString(int VMaxAdRef, string message);
	/// <summary>
	/// Wallet variants key on a string instead of the int ad reference used above.
	/// </summary>
	public delegate void VMaxWalletCallbackWithInt(string VMaxWallet, int value);
	public delegate void VMaxWalletCallbackWithString(string VMaxWallet, string message);

}
