// Stand-in for the Easy Save 2 plug-in (ES2): a small working replacement storing JSON files.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Saves values in "file?tag=name" paths: one JSON file per file name under
/// Application.persistentDataPath, a value per tag.
/// </summary>
public static class ES2
{
    public static void Save<T>(T data, string path)
    {
        Put(path, JToken.FromObject(data));
    }

    public static void Save<T>(List<T> data, string path)
    {
        Put(path, JToken.FromObject(data));
    }

    public static void Save<T, K>(Dictionary<T, K> data, string path)
    {
        Put(path, JToken.FromObject(data));
    }

    public static T Load<T>(string path)
    {
        return Get(path).ToObject<T>();
    }

    public static List<T> LoadList<T>(string path)
    {
        return Get(path).ToObject<List<T>>();
    }

    public static Dictionary<T, K> LoadDictionary<T, K>(string path)
    {
        return Get(path).ToObject<Dictionary<T, K>>();
    }

    public static bool Exists(string path)
    {
        string tag;
        string file = FilePath(path, out tag);
        if (!File.Exists(file))
        {
            return false;
        }
        return tag == null || Read(file)[tag] != null;
    }

    public static void Delete(string path)
    {
        string tag;
        string file = FilePath(path, out tag);
        if (tag == null)
        {
            File.Delete(file);
        }
        else if (File.Exists(file))
        {
            JObject values = Read(file);
            values.Remove(tag);
            File.WriteAllText(file, values.ToString());
        }
    }

    private static void Put(string path, JToken value)
    {
        string tag;
        string file = FilePath(path, out tag);
        JObject values = File.Exists(file) ? Read(file) : new JObject();
        values[tag ?? ""] = value;
        // Each save rewrites the whole file as indented JSON text, whereas Easy Save 2 itself
        // writes its own binary format.
        File.WriteAllText(file, values.ToString());
    }

    private static JToken Get(string path)
    {
        string tag;
        string file = FilePath(path, out tag);
        return Read(file)[tag ?? ""];
    }

    private static JObject Read(string file)
    {
        return JObject.Parse(File.ReadAllText(file));
    }

    // Splits "file?tag=name" into the file's full path and the tag (null without one).
    private static string FilePath(string path, out string tag)
    {
        int i = path.IndexOf("?tag=");
        tag = i < 0 ? null : path.Substring(i + 5);
        return Path.Combine(Application.persistentDataPath, i < 0 ? path : path.Substring(0, i));
    }
}
