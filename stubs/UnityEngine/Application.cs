// Stand-in for the Unity engine's Application, Time, Debug, Screen, SystemInfo and Handheld: the
// platform reported is Android, the data folder is the one the host or a test sets, and level loads
// go to the runtime (Runtime.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        /// <summary>The folder the game keeps its files in; the host's --data.</summary>
        public static string persistentDataPath = System.IO.Directory.GetCurrentDirectory();
        public static string dataPath = System.IO.Directory.GetCurrentDirectory();
        /// <summary>Every address the game asked the system browser to open.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();

        public static void LoadLevel(int index) { Runtime.RequestLevel(index, null); }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            var op = new AsyncOperation();
            Runtime.RequestLevel(index, op);
            return op;
        }

        public static void OpenURL(string url) { OpenedURLs.Add(url); }

        public static void Quit() { Runtime.QuitRequested = true; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress;
        public bool isDone { get { return progress >= 1f; } }
    }

    public static class Time
    {
        public static float time;
        public static int frameCount;
        public static float timeScale = 1f;
        public static float deltaTime { get { return Runtime.FrameTime * timeScale; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }

        public static void LogError(object message) { Console.Error.WriteLine("ERROR " + message); }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class SystemInfo
    {
        /// <summary>The device's id, which the game sends as its machine name; a test may set it.</summary>
        public static string deviceUniqueIdentifier = "device-" + Environment.MachineName;
    }

    public static class Handheld
    {
        public static int VibrateCount;
        public static void Vibrate() { VibrateCount++; }
    }
}
