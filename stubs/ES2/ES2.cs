// Stand-in for Easy Save 2 (ES2): each key is one JSON file in the save folder (Application.persistentDataPath).
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class ES2
{
    public static bool Exists(string identifier)
    {
        return File.Exists(PathOf(identifier));
    }

    public static void Save<T>(T data, string identifier)
    {
        string path = PathOf(identifier);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonConvert.SerializeObject(data));
    }

    /// <summary>
    /// Throws when nothing was saved under the key, as Easy Save does.
    /// </summary>
    public static T Load<T>(string identifier)
    {
        string path = PathOf(identifier);
        if (!File.Exists(path))
            throw new FileNotFoundException("ES2: nothing saved under \"" + identifier + "\"", path);
        return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
    }

    /// <summary>
    /// Any character of the key that is not safe in a file name is escaped.
    /// </summary>
    static string PathOf(string identifier)
    {
        return Path.Combine(Application.persistentDataPath, "ES2", Uri.EscapeDataString(identifier) + ".json");
    }
}
