/*
 * Save writes any object as JsonUtility JSON to a path, replacing whatever the file held. GetData
 * parses the file back into T and throws if the file is missing.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class GameTool
{
    public static void Save<T>(string path, T data)
    {
        if (!File.Exists(path))
        {
            File.Create(path).Dispose();
        }

        string jsonStr = JsonUtility.ToJson(data);
        File.WriteAllText(path, jsonStr);
    }

    public static T GetData<T>(string path)
    {
        return JsonUtility.FromJson<T>(File.ReadAllText(path));
    }
}
