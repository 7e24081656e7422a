// Stand-in for Unity's assets and serialization: Resources (files under Assets/Resources in the output,
// prefabs the host registers), TextAsset, Sprite, ScriptableObject, JsonUtility, the inspector attributes,
// CanvasGroup and AudioSource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void Register(string path, GameObject prefab)
        {
            prefabs[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            // In this stub, GameObjects come only from prefabs registered here, and sprites only
            // from .png files, as blank sprites; Unity's Load reads the asset itself from a
            // Resources folder.
            if (typeof(T) == typeof(GameObject))
            {
                return prefabs.ContainsKey(path) ? (T)(Object)prefabs[path] : null;
            }
            string dir = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                return (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return file.EndsWith(".png") ? (T)(Object)new Sprite { name = Path.GetFileName(path) } : null;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T instance = new T();
            foreach (var field in typeof(T).GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
            {
                field.SetValue(instance, Activator.CreateInstance(field.FieldType));
            }
            return instance;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// This stub skips private [SerializeField] fields and serializes public properties, the
        /// reverse of Unity's JsonUtility.
        /// </summary>
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }
}
