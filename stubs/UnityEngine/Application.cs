// Stand-in for the Unity engine: Debug, Application, Screen, SystemInfo and the Android bridge, with plain desktop answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    // Every call writes one line to standard output (line breaks inside a message become " | ").
    public static class Debug
    {
        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type switch
            {
                LogType.Warning => "Warning: ",
                LogType.Error => "Error: ",
                LogType.Assert => "Assert: ",
                LogType.Exception => "Exception: ",
                _ => "",
            };
            Console.Out.WriteLine(prefix + text.Replace("\r\n", "\n").Replace("\n", " | "));
        }

        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context object is ignored here; Unity uses it to highlight that object in the Editor
        /// when the message is selected.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception);
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        static string s_Streaming;

        // StreamingAssets/ of the checkout: the folder beside Game.sln, found by walking up from the program.
        public static string streamingAssetsPath
        {
            get
            {
                if (s_Streaming != null) return s_Streaming;
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
                var root = dir?.FullName ?? Directory.GetCurrentDirectory();
                return s_Streaming = Path.Combine(root, "StreamingAssets").Replace('\\', '/');
            }
        }
        // GAME_PERSISTENT_PATH, else a folder in the temp folder; read anew, so a host can start a fresh run.
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "GamePersistentData");
                Directory.CreateDirectory(path);
                return Path.GetFullPath(path).Replace('\\', '/');
            }
        }

        public static RuntimePlatform platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// These are fixed answers whatever the machine does. Unity reports them from the running
        /// player, and there internetReachability becomes NotReachable when the network is down.
        /// </summary>
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; } = true;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// This only prints the URL, where Unity opens it with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL: " + url);
        public static void Quit()
        {
            if (PlayerLoop.QuitRequested) return;
            PlayerLoop.QuitRequested = true;
            PlayerLoop.SendApplicationQuit();
        }
    }

    public sealed class Resolution
    {
        public int width, height, refreshRate;
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    // A landscape desktop window; the host may change it with SetResolution.
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi => 96f;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The change takes effect at once, where Unity applies a resolution change at the end
            // of the current frame.
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                var hash = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
        public static string deviceModel => "PC";
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
        public static int processorCount => Environment.ProcessorCount;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        /// <summary>
        /// These are fixed values, where Unity reports the graphics device in use.
        /// </summary>
        public static int graphicsMemorySize => 0;
        public static string graphicsDeviceName => "None";
        public static int graphicsDeviceID => 0;
        public static bool supportsImageEffects => false;
    }

    // The Android bridge on a desktop: every call is written to standard output and answers a default value
    // (an object for AndroidJavaObject, so that chained calls go on).
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string m_ClassName;
        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        protected static T Answer<T>(string cls, string what, string method, object[] args)
        {
            Console.Out.WriteLine("AndroidJava: " + cls + "." + method + "(" + string.Join(", ", args ?? Array.Empty<object>()) + ") " + what);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(cls + "." + method);
            return default;
        }
        public void Call(string methodName, params object[] args) => Answer<object>(m_ClassName, "call", methodName, args);
        public T Call<T>(string methodName, params object[] args) => Answer<T>(m_ClassName, "call", methodName, args);
        public void CallStatic(string methodName, params object[] args) => Answer<object>(m_ClassName, "static call", methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(m_ClassName, "static call", methodName, args);
        public T Get<T>(string fieldName) => Answer<T>(m_ClassName, "get", fieldName, null);
        public void Set<T>(string fieldName, T val) => Answer<object>(m_ClassName, "set", fieldName, new object[] { val });
        public T GetStatic<T>(string fieldName) => Answer<T>(m_ClassName, "static get", fieldName, null);
        public void SetStatic<T>(string fieldName, T val) => Answer<object>(m_ClassName, "static set", fieldName, new object[] { val });
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        /// <summary>
        /// This reports the process working set, not the memory that Unity's own allocators have
        /// reserved.
        /// </summary>
        public static uint GetTotalReservedMemory() => (uint)Math.Min(uint.MaxValue, System.Diagnostics.Process.GetCurrentProcess().WorkingSet64);
        public static long GetTotalReservedMemoryLong() => System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;
        /// <summary>
        /// Samples are not recorded here, unlike Unity's profiler, which records them between
        /// BeginSample and EndSample.
        /// </summary>
        public static void BeginSample(string name) { }
        public static void EndSample() { }
    }
}

namespace UnityEngine.SceneManagement
{
    // One scene; nothing in the game loads another.
    public struct Scene
    {
        public string name => "Main";
        public bool isLoaded => true;
        public int buildIndex => 0;
    }
    public static class SceneManager
    {
        public static Scene GetActiveScene() => default;
    }
}
