// Stands in for Unity's static services: Debug, Time, Input, Random, Application, PlayerPrefs,
// Resources, SceneManager and Social (sign-in and leaderboard: nobody is signed in).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>All printing of the program goes through Debug.Log, one line to Debug.Out.</summary>
    public static class Debug
    {
        private static TextWriter output;

        /// <summary>Where lines go; Console.Out unless replaced.</summary>
        public static TextWriter Out
        {
            get { return output ?? Console.Out; }
            set { output = value; }
        }

        public static void Log(object message)
        {
            Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        /// <summary>
        /// Unity records warnings and errors as their own log types with no text prefix; here they
        /// are plain lines told apart only by "[warning] " or "[error] ".
        /// </summary>
        public static void LogWarning(object message) { Log("[warning] " + message); }

        public static void LogError(object message) { Log("[error] " + message); }
    }

    /// <summary>Game time: every frame advances it by a fixed 0.02 s.</summary>
    public static class Time
    {
        private const float Step = 0.02f;

        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = Step;
        public static float time { get { return (float)Engine.now; } }

        /// <summary>
        /// Every frame gets exactly the 0.02 s step, unlike Unity, where deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        internal static void Advance() { deltaTime = Step; }

        internal static void Reset()
        {
            deltaTime = 0f;
            fixedDeltaTime = Step;
        }
    }

    /// <summary>Mouse input as the player presses it; no keys, no touches.</summary>
    public static class Input
    {
        internal static bool held;
        private static bool wasHeld, down, up;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 is ever reported here; Unity also reports buttons 1 and 2, which in this
        /// stub always give false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void NextFrame()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
        }

        internal static void Reset()
        {
            held = wasHeld = down = up = false;
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Random numbers as Unity gives them (int ranges exclude the upper bound).</summary>
    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int value)
        {
            random = new System.Random(value);
        }

        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            return min < max ? (int)random.NextInt64(min, max) : (int)random.NextInt64((long)max + 1, (long)min + 1);
        }

        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so the upper bound is excluded here, whereas Unity's float
            // Range includes both ends; for min 2 and max 5 the result lies in [2, 5).
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    /// <summary>The app's folders, URL opening (printed) and scene names.</summary>
    public static class Application
    {
        private static string persistentPath;

        /// <summary>GAME_PERSISTENT_PATH, else &lt;cwd&gt;/save, unless the player set it.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath != null)
                {
                    return persistentPath;
                }
                string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH");
                return string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : env;
            }
            // Unity gives no setter, and its persistentDataPath is a folder fixed by the platform,
            // not taken from an environment variable or the working folder.
            internal set { persistentPath = value; }
        }

        /// <summary>The shipped data folder, &lt;program folder&gt;/data.</summary>
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "data"); } }

        public static string loadedLevelName { get { return Engine.SceneName; } }

        public static void OpenURL(string url) { Debug.Log("[url] " + url); }

        public static void Quit()
        {
            Debug.Log("[app] quit");
            Engine.QuitRequested = true;
        }
    }

    /// <summary>
    /// Saved settings, kept in memory and written to &lt;persistentDataPath&gt;/playerprefs.txt on
    /// Save() (one "type TAB key TAB value" line each).
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "playerprefs.txt";
        private static Dictionary<string, object> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length == 3)
                            {
                                string key = Unescape(parts[1]), text = Unescape(parts[2]);
                                values[key] = parts[0] == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
                                    : parts[0] == "f" ? (object)float.Parse(text, CultureInfo.InvariantCulture) : text;
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            IEnumerable<string> lines = Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t"
                + Escape(p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(FilePath, lines, new UTF8Encoding(false));
        }

        internal static void ClearCache() { values = null; }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Assets by path: the art is missing, so a Sprite (or AudioClip) is a blank placeholder named
    /// after the path; a TextAsset is read from data/Resources/&lt;path&gt;.&lt;ext&gt; (null when absent).
    /// The same path gives the same object until Engine.Reset.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            Object asset;
            if (loaded.TryGetValue(key, out asset))
            {
                return asset;
            }
            if (type == typeof(Sprite))
            {
                asset = new Sprite { name = path };
            }
            else if (type == typeof(AudioClip))
            {
                asset = new AudioClip(path);
            }
            else if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "data", "Resources", Path.GetDirectoryName(path) ?? "");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault() : null;
                if (file == null)
                {
                    return null;
                }
                asset = new TextAsset(File.ReadAllText(file, Encoding.UTF8)) { name = Path.GetFileName(path) };
            }
            else
            {
                // Other asset types throw here, while Unity loads them or gives null when no asset
                // exists at the path.
                throw new NotImplementedException("Resources.Load of a " + type.Name);
            }
            loaded[key] = asset;
            return asset;
        }

        /// <summary>Nothing to free here; loaded assets keep their identity.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        internal static void ClearCache() { loaded.Clear(); }
    }

    /// <summary>The sign-in and leaderboard service: no user is signed in.</summary>
    public static class Social
    {
        private sealed class NoUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("[social] sign-in: no user");
                if (callback != null)
                {
                    callback(false);
                }
            }
        }

        private static readonly ILocalUser user = new NoUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("[social] report score " + score + " to " + board + ": not signed in");
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("[social] leaderboard: not signed in");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The signed-in user of the sign-in service.</summary>
    public interface ILocalUser
    {
        void Authenticate(System.Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scene loading: the load happens at the end of the current frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
