/*
 * Reads values through ES2 and returns the caller's default when the identifier does not exist.
 * Dates are parsed from invariant-culture strings, matching how SaveData.SetDataTime writes them.
 */
using System;
using System.Globalization;

namespace PelraNex.Utils
{
	class LoadData
	{
		public static T GetData<T> (string identifier, T defaultData)
		{
			if (ES2.Exists (identifier))
				return ES2.Load<T> (identifier);

			return defaultData;
		}

		public static DateTime GetDataTime (string identifer, DateTime defaultTime)
		{
			if (ES2.Exists (identifer))
				return Convert.ToDateTime (ES2.Load<string> (identifer), CultureInfo.InvariantCulture);

			return defaultTime;
		}
	}
}
