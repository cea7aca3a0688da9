// Stand-in for Unity's static engine classes (engine not available here): Time, Debug, Random,
// Application, Screen, SleepTimeout, RuntimePlatform.
using System;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value; } }
        internal static int frameCount { get; private set; }

        internal static void Advance(float realDelta)
        {
            deltaTime = realDelta * scale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset() { deltaTime = 0; time = 0; frameCount = 0; scale = 1f; }
    }

    public static class Debug
    {
        /// <summary>
        /// Always true in this stub; in Unity it is false in a player built without the development
        /// option.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Console.Error.WriteLine(message); }
        internal static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
        internal static void LogWarning(object message) { Console.Error.WriteLine("WARNING: " + message); }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public static class Application
    {
        /// <summary>
        /// This stub only prints the URL; Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[open URL] " + url); }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        internal const int SystemSetting = -2;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
}
