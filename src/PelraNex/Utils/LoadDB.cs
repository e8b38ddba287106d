/*
 * Holds a list of T parsed from a JSON array, read either from a TextAsset in Resources or from a
 * string passed in directly. The two-argument constructor's isData flag picks between the two
 * sources, and loading again through Init replaces the whole list.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PelraNex.Utils
{
    [System.Serializable]
    public class LoadDB<T> where T : class
    {
        [SerializeField]
        private List<T> dbList;
        public List<T> getDBList { get { return dbList; } }

        public LoadDB(string resourceUrl)
        {
            Init(resourceUrl);
        }

        public LoadDB(string data, bool isData)
        {
            if (isData)
                loadData(data);
            else
                Init(data);
        }

        public void Init(string resourceUrl)
        {
            string fullData = Resources.Load<TextAsset>(resourceUrl).text;
            loadData(fullData);
        }

        private void loadData(string data)
        {
            dbList = new List<T>();
            dbList = LoadDataFromJSON(data);
        }

        private List<T> LoadDataFromJSON(string json)
        {
            List<T> loadedList = new List<T>();
            // Copies the deserialized list into a fresh one before it becomes dbList.
            loadedList.AddRange(JsonConvert.DeserializeObject<List<T>>(json));
            return loadedList;
        }
    }
}
