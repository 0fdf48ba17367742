// Stand-in for the Unity engine's platform services: PlayerPrefs, Input, Time, Screen, Application,
// SystemInfo, Debug, Resources, JsonUtility, WWW, Social and Handheld. Host-only actions write one log line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this process only; Unity keeps them on disk across runs.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            prefs[key] = value;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    /// <summary>
    /// Set by the host for one frame.
    /// </summary>
    public static class Input
    {
        public static int touchCount;
        public static int mouseButtonDown = -1;

        public static bool GetMouseButtonDown(int button)
        {
            return button == mouseButtonDown;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes that the host may overwrite; Unity reports the real screen or window and
        /// does not let them be set.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static string version = "1.0";
        public static string identifier = "com.example.game";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Debug.Log("[Host] open URL " + url);
        }
    }

    public enum DeviceType
    {
        Unknown,
        Handheld,
        Console,
        Desktop
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static DeviceType deviceType
        {
            get { return DeviceType.Desktop; }
        }

        public static string deviceModel
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("[Host] vibrate");
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active = new GameCenterPlatform();

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads a TextAsset from the file of that path, with any extension, under the program folder's Resources/.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            // Only a TextAsset comes back, so any T that a TextAsset cannot be cast to gives null,
            // where Unity loads sprites, prefabs and other asset types too.
            return file == null ? null : new TextAsset { name = path, bytes = File.ReadAllBytes(file) } as T;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// The object's public instance fields as JSON.
        /// </summary>
        public static string ToJson(object obj)
        {
            // Private fields marked SerializeField, which Unity writes, are left out, and nested
            // values follow System.Text.Json rules rather than Unity's.
            return JsonSerializer.Serialize(obj.GetType().GetFields().Where(f => !f.IsStatic).ToDictionary(f => f.Name, f => f.GetValue(obj)));
        }
    }

    /// <summary>
    /// A web request: it logs its URL and sends nothing, so it is done at once.
    /// </summary>
    public class WWW : IEnumerator, IDisposable
    {
        public WWW(string url)
        {
            Debug.Log("[Host] WWW " + url);
        }

        public bool isDone
        {
            get { return true; }
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !isDone;
        }

        public void Reset()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform : ISocialPlatform
    {
        public void ShowLeaderboardUI()
        {
            Debug.Log("[Host] show leaderboard UI");
        }
    }
}
