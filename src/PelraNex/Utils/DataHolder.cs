/*
 * Static facade that forwards typed reads to LoadData and writes to SaveData, with separate
 * DateTime methods that store dates as invariant-culture strings.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace PelraNex.Utils
{
	public class DataHolder
	{
		public static T GetData<T> (string identifier, T defaultData)
		{
			return LoadData.GetData<T> (identifier, defaultData);
		}

		public static DateTime GetDataTime (string identifer, DateTime defaultTime)
		{
			return LoadData.GetDataTime (identifer, defaultTime);
		}

		public static void SetData<T> (string identifier, T data)
		{
			SaveData.SetData<T> (identifier, data);
		}

		public static void SetDataTime (string identifier, DateTime data)
		{
			SaveData.SetDataTime (identifier, data);
		}
	}
}
