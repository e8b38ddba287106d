// Stand-in for ACTk (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs): values are kept unencrypted in PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        /// <summary>
        /// A missing key gives an empty string.
        /// </summary>
        public static string GetString(string key)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : string.Empty;
        }

        public static void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
}
