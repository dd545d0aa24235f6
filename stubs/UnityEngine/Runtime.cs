// Stands in for the Unity engine's Application, Debug, PlayerPrefs, JsonUtility, WWW, Resources
// and ScriptableObject.
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Application
    {
        private static int _targetFrameRate = -1;
        private static string _version = "1.0";

        public static int targetFrameRate
        {
            get { return _targetFrameRate; }
            set { _targetFrameRate = value; }
        }

        /// <summary>
        /// Settable here; Unity's Application.version is read-only and comes from the player
        /// settings.
        /// </summary>
        public static string version
        {
            get { return _version; }
            set { _version = value; }
        }

        public static void OpenURL(string url)
        {
            // Nothing here opens a browser or a mail client.
            Debug.Log(string.Format("OpenURL: {0}", url));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(string.Format("Warning: {0}", message));
        }

        public static void LogError(object message)
        {
            Console.WriteLine(string.Format("Error: {0}", message));
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? Values[key] as string : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return HasKey(key) ? (int)Values[key] : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft fills public fields and properties and skips private fields, whereas Unity's
        /// JsonUtility fills public and [SerializeField] fields only, never properties.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    public class WWW
    {
        // Form encoding: spaces become '+'.
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public static class Resources
    {
        // No assets are bundled here.
        public static T Load<T>(string path) where T : Object
        {
            return null;
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// As the engine's serializer does, fills each null field of a [Serializable] class type
        /// that is not an engine Object.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Unlike Unity's CreateInstance, no Awake or OnEnable is called on the new instance.
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var type = field.FieldType;
                if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && type != typeof(string) && field.GetValue(instance) == null)
                {
                    field.SetValue(instance, Activator.CreateInstance(type, true));
                }
            }
            return instance;
        }
    }
}
