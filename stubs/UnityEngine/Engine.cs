// Stand-in for Unity (UnityEngine): time, input, screen, log, application, PlayerPrefs kept in a file,
// and the plain data types for audio, rendering and assets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// PlayerPrefs loads its JSON file lazily on first use, answers later reads from memory and
    /// writes the file only when Save is called.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// Keys and touches are held by the host for one frame.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static List<Touch> touches = new List<Touch>();

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1080 in this stub, unlike Unity, where Screen.width is the actual width of the
        /// screen or window.
        /// </summary>
        public static int width { get { return 1080; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// Where PlayerPrefs and saved games are kept; the host may point it elsewhere (tests use a
        /// temporary folder), which makes PlayerPrefs read that folder afresh.
        /// </summary>
        public static string persistentDataPath
        {
            get { return dataFolder; }
            set { dataFolder = value; PlayerPrefs.values = null; }
        }

        static string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "runner-save");
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class RenderSettings
    {
        public static Color fogColor;
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing in this stub, unlike Unity, which plays the clip once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }
}
