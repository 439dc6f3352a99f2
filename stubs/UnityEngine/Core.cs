// Part of the stand-in for the Unity engine: Time, Debug, Application, Screen, PlayerPrefs, ScriptableObject, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Time, the log, application paths, screen, saved preferences and engine attributes for a host
    /// that runs without the engine. Time moves only when the host calls Advance, one fixed 1/30 s
    /// step a frame, and Debug prints to the console while raising logged. PlayerPrefs loads its
    /// JSON file on first use and writes it back on Save or Quit.
    /// </summary>
    public static class Time
    {
        internal const float fixedStep = 1f / 30f;
        static int _frames;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// This is always one fixed step of 1/30 s, even when timeScale changes, unlike Unity,
        /// which measures the real time of the last frame.
        /// </summary>
        public static float unscaledDeltaTime { get { return fixedStep; } }
        public static float time { get; private set; }
        /// <summary>
        /// This is the number of frames since Reset times 1/30, so after 90 Advance calls it reads
        /// 3, unlike Unity, which reads the wall clock.
        /// </summary>
        public static float realtimeSinceStartup { get { return _frames * fixedStep; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance()
        {
            _frames++;
            deltaTime = fixedStep * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { _frames = 0; time = 0; deltaTime = 0; timeScale = 1f; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        /// Stand-in only: every line logged, for the host and tests to read.
        public static event Action<LogType, string> logged;

        static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            logged?.Invoke(type, text);
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : type + ": " + text);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hungarian = 18
    }

    public static class Application
    {
        internal static bool quitting;
        internal static string levelName = "";

        /// <summary>
        /// This stub always reports LinuxPlayer, whatever machine runs it, unlike Unity, which
        /// reports the real platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "cellgame");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string loadedLevelName { get { return levelName; } }
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                if (c.TwoLetterISOLanguageName == "zh") return c.Name.Contains("Hant") || c.Name.EndsWith("TW") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                return Enum.TryParse(c.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.English;
            }
        }
        /// <summary>
        /// Unity ends the player here, but this only broadcasts OnApplicationQuit, saves
        /// PlayerPrefs and sets quitting, and a second call does nothing.
        /// </summary>
        public static void Quit()
        {
            if (quitting) return;
            Player.Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Save();
            quitting = true;
        }
        /// <summary>
        /// This only logs the address, unlike Unity, which opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

    public static class Screen
    {
        public static int width { get; private set; } = 1136;
        public static int height { get; private set; } = 640;
        /// <summary>
        /// The fullscreen argument is ignored, unlike Unity, which switches the window mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    /// Kept in memory and written to persistentDataPath/PlayerPrefs.json on Save() and at quit, as the engine does.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> _values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get { if (_values == null) Load(); return _values; }
        }
        internal static void Load()
        {
            _values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                : new Dictionary<string, JsonElement>();
        }
        public static void Save()
        {
            if (_values != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(_values));
        }
        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Runtime.Call(so, "Awake");
            Runtime.Call(so, "OnEnable");
            return so;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
        public RequireComponent(Type type, Type type2) { }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }
}
