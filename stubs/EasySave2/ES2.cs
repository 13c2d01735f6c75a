// Stand-in for Easy Save 2 (Moodkie): values kept as JSON files under Application.persistentDataPath, addressed as "file" or "file?tag=name".
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ES2
{
    // A file is a JSON object of tag to value; a value saved without a tag sits under the empty tag and replaces the file.
    public static void Save<T>(T param, string identifier)
    {
        string file, tag;
        Parse(identifier, out file, out tag);
        JObject data = tag.Length == 0 ? new JObject() : Read(file) ?? new JObject();
        data[tag] = param == null ? JValue.CreateNull() : JToken.FromObject(param);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        // This stub writes indented JSON text, whereas Easy Save 2 writes its own binary format,
        // so neither can read a file the other saved.
        File.WriteAllText(file, data.ToString(Formatting.Indented));
    }

    public static List<T> LoadList<T>(string identifier)
    {
        string file, tag;
        Parse(identifier, out file, out tag);
        JObject data = Read(file);
        if (data == null) throw new FileNotFoundException("ES2: no file at " + identifier, file);
        JToken value;
        if (!data.TryGetValue(tag, out value)) throw new KeyNotFoundException("ES2: no tag '" + tag + "' in " + identifier);
        return value.ToObject<List<T>>();
    }

    public static bool Exists(string identifier)
    {
        string file, tag;
        Parse(identifier, out file, out tag);
        if (tag.Length == 0) return File.Exists(file);
        JObject data = Read(file);
        return data != null && data[tag] != null;
    }

    public static void Delete(string identifier)
    {
        string file, tag;
        Parse(identifier, out file, out tag);
        if (tag.Length == 0) { if (File.Exists(file)) File.Delete(file); return; }
        JObject data = Read(file);
        if (data == null || !data.Remove(tag)) return;
        File.WriteAllText(file, data.ToString(Formatting.Indented));
    }

    static JObject Read(string file)
    {
        return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
    }

    static void Parse(string identifier, out string file, out string tag)
    {
        tag = "";
        int q = identifier.IndexOf('?');
        file = q < 0 ? identifier : identifier.Substring(0, q);
        if (q >= 0)
        {
            foreach (string part in identifier.Substring(q + 1).Split('&'))
                if (part.StartsWith("tag=")) tag = part.Substring(4);
        }
        if (!Path.IsPathRooted(file)) file = Path.Combine(Application.persistentDataPath, file);
    }
}
