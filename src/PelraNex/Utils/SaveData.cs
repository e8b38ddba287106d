using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

namespace PelraNex.Utils
{
	/// <summary>
	/// Writes values through Easy Save.
	/// </summary>
	class SaveData
	{
		public static void SetData<T> (string identifier, T data)
		{
			ES2.Save<T> (data, identifier);
		}

		public static void SetDataTime (string identifier, DateTime data)
		{
			// Uses invariant-culture formatting, which GetDataTime parses whatever the device's culture.
			ES2.Save<string> (Convert.ToString (data, CultureInfo.InvariantCulture), identifier);
		}
	}
}
