using System;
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
			// Uses current-culture formatting, which GetDataTime must parse with the same culture.
			ES2.Save<string> (Convert.ToString (data), identifier);
		}
	}
}
