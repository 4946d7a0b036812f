// Stands in for the Unity engine: its global settings, input, log, saved preferences and the
// Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Input
    {
        public static bool anyKeyDown => Engine.keys.Count > 0;

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }

        public static string[] GetJoystickNames()
        {
            return Engine.joysticks;
        }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogDensity;
    }

    public static class QualitySettings
    {
        /// <summary>
        /// The level names are fixed here; Unity takes them from the project's quality settings.
        /// </summary>
        public static string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int vSyncCount = 1;
        static int level = 3;

        public static void SetQualityLevel(int index)
        {
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    // Kept in a file that Save writes and the next run reads back.
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.json";
        static Dictionary<string, string> prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

        public static IEnumerable<string> keys => prefs.Keys;

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return prefs.GetValueOrDefault(key, "");
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value.ToString();
        }

        public static void DeleteKey(string key)
        {
            prefs.Remove(key);
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }

        public static void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(prefs));
        }
    }

    // Reads the Resources folder beside the program: one asset per file, named after it.
    public static class Resources
    {
        static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object, new()
        {
            return LoadAll<T>(Path.GetDirectoryName(path)).FirstOrDefault(asset => asset.name == Path.GetFileName(path));
        }

        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string directory = Path.Combine(folder, path);
            if (!Directory.Exists(directory))
            {
                return new T[0];
            }
            // Every file becomes a new empty T with only its name, whatever the file holds; Unity
            // returns only assets of type T, with their content.
            return Directory.GetFiles(directory).Order(StringComparer.Ordinal).Select(file => new T { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
        }
    }
}
