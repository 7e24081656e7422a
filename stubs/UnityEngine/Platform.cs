// Stand-in for the device as Unity shows it: Application, Screen, Input, Camera, PlayerPrefs, Debug.
// The host sets the screen's size, the language, the network and the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SystemLanguage { Chinese, ChineseSimplified, English, Japanese, Russian }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.Chinese;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool quitting;

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets"); } }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            quitting = true;
        }
    }

    public static class Screen
    {
        public static int width = 640;
        public static int height = 1136;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Engine.All().Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Subtracts half the screen size whatever the camera's place, size or projection,
            // unlike Unity, which uses all of them.
            return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only for this process, unlike Unity's PlayerPrefs, which
        /// persist between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
}
