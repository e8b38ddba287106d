/*
 * Static helpers that store an object as a JSON string in ObscuredPrefs under an identifier, read
 * it back, or delete it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;

namespace PelraNex.Preferences
{
    public class UserPreferences
    {
        public static void Save(string identifier, object data)
        {
            string jsonData = JsonConvert.SerializeObject(data);
            ObscuredPrefs.SetString(identifier, jsonData);
        }

        public static T Load<T>(string identifier, T defaultValue)
        {
            // Only a non-empty stored string is deserialized; otherwise defaultValue is returned.
            T data = ObscuredPrefs.GetString(identifier) != string.Empty ? JsonConvert.DeserializeObject<T>(ObscuredPrefs.GetString(identifier)) : defaultValue;
            return data;
        }

        public static void Reset(string identifier)
        {
            ObscuredPrefs.DeleteKey(identifier);
        }
    }
}
