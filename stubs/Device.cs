// Stand-in for the Unity engine's device, platform and storage classes (Input, SystemInfo,
// Application, QualitySettings, AudioListener, Debug, PlayerPrefs): a plain replacement written for
// the game's scripts, not Unity's code. The host sets the touches, buttons, axes and gyroscope.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
        public float deltaTime;
    }

    public class Gyroscope
    {
        public bool enabled;
        public Quaternion attitude = Quaternion.identity;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly bool[] mouseButtons = new bool[3];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount => touches.Length;

        public static Gyroscope gyro { get; } = new Gyroscope();

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButton(int button) => mouseButtons[button];

        /// <summary>
        /// An axis name that was never set gives 0 in this stub, unlike Unity, which throws an
        /// ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope;
    }

    public static class Application
    {
        public static string loadedLevelName => SceneManager.GetActiveScene().name;

        /// <summary>There is no browser or store here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where Quit closes the running player.
        /// </summary>
        public static void Quit() { }
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;

        public static int GetQualityLevel() => level;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    /// <summary>Values live in memory; Save writes them to playerprefs.txt beside the program,
    /// which the first use reads back.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> stored;

        static string FilePath => Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (stored != null) return stored;
                stored = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                        stored[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
                return stored;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object value) && value is int i ? i : 0;

        public static float GetFloat(string key) => Values.TryGetValue(key, out object value) && value is float f ? f : 0f;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
    }
}
