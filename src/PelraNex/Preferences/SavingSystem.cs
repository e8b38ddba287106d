/*
 * Keeps string-keyed values of any type in an in-memory dictionary and persists the whole
 * dictionary as one JSON entry under the identifier given to the constructor. AddData inserts a
 * value or replaces an existing one. The GetData family returns the caller's default when the key
 * is absent, and otherwise converts the stored object to the requested type through ConvertObj.
 * Save, Load and Reset act only when called: Load replaces the in-memory dictionary with the
 * stored copy, and Reset removes the stored copy while leaving memory unchanged.
 */
using System.Collections.Generic;
using PelraNex.Utils;
using UnityEngine;

namespace PelraNex.Preferences
{
    public class SavingSystem
    {
        private string TAG_IDENTIFIER;
        private Dictionary<string, object> data = new Dictionary<string, object>();

        public Dictionary<string, object> getData { get { return data; } }

        public SavingSystem(string TAG_IDENTIFIER)
        {
            this.TAG_IDENTIFIER = TAG_IDENTIFIER;
        }

        public void AddData<T>(string key, T value)
        {
            if (data.ContainsKey(key))
                data[key] = value;
            else
                data.Add(key, value);
        }

        public void AddData<T, U>(string key, Dictionary<T, U> value)
        {
            if (data.ContainsKey(key))
                data[key] = value;
            else
                data.Add(key, value);
        }

        /// <summary>
        /// Conversion happens on every read, so a value stored as int 52 can be read as float 52 or
        /// as string "52".
        /// </summary>
        public T GetData<T>(string key, T defaultValue)
        {
            T finalData = defaultValue;
            if (data.ContainsKey(key))
                finalData = ConvertObj.ConvertObject<T>(data[key]);

            return finalData;
        }

        public bool IsDataExist(string key)
        {
            return data.ContainsKey(key);
        }

        public List<T> GetListData<T>(string key, List<T> defaultValue)
        {
            List<T> finalData = defaultValue;
            if (data.ContainsKey(key))
                finalData = ConvertObj.ConvertListObject<T>(data[key]);

            return finalData;
        }

        public Dictionary<T, U> GetData<T, U>(string key, Dictionary<T, U> defaultValue)
        {
            Dictionary<T, U> finalData = defaultValue;
            if (data.ContainsKey(key))
                finalData = ConvertObj.ConvertObject<T, U>(data[key]);

            return finalData;
        }

        public void Save()
        {
            UserPreferences.Save(TAG_IDENTIFIER, data);
        }

        public void Load()
        {
            data = UserPreferences.Load<Dictionary<string, object>>(TAG_IDENTIFIER, new Dictionary<string, object>());
        }

        public void Reset()
        {
            UserPreferences.Reset(TAG_IDENTIFIER);
        }
    }
}
