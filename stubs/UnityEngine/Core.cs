// Stand-in for the Unity engine's value types and services (UnityEngine): vectors, colours,
// Random, Debug, PlayerPrefs, Resources, Screen, Application, quality, vibration, input, and the
// Camera, Light, Collider, MeshRenderer and AudioSource components. Only what the game's scripts
// call; the phone it plays is an Android one on a local network, which a test may change in Engine.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color Lerp(Color x, Color y, float t) => new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 position => new Vector2(x, y);
        public Vector2 size => new Vector2(width, height);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Random
    {
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => Engine.random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble stays below 1, so the maximum can come only from float rounding, unlike
        /// Unity, where the float overload includes it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)Engine.random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class ColorUtility
    {
        /// <summary>Reads "#RRGGBB" or "#RRGGBBAA".</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default;
            // Only #RRGGBB and #RRGGBBAA pass here, unlike Unity, which also reads #RGB, #RGBA and
            // colour names such as red.
            if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)) return false;
            if (!uint.TryParse(htmlString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            if (htmlString.Length == 7) v = (v << 8) | 0xFF;
            color = new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Console.WriteLine(message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine(format, args);
        }
    }

    /// <summary>In memory; the host keeps them in Engine.prefsFile between launches.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) => Engine.prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Engine.prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Engine.prefs[key] = value;
        public static void SetFloat(string key, float value) => Engine.prefs[key] = value;
        public static void Save() => Engine.SavePrefs();
    }

    /// <summary>Loads what the host registered in Engine.resources.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out var o) ? o : null;
        /// <summary>
        /// Reports done at once and frees nothing, unlike Unity, where the unload finishes over
        /// later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1f };
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size, unlike Unity, which reports the device's screen.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }

    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer, tvOS }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform => Engine.platform;
        public static NetworkReachability internetReachability => Engine.reachability;
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            Engine.qualityLevel = index;
            Console.WriteLine("quality level: " + index);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Engine.vibrations++;
            Console.WriteLine("vibrate");
        }
    }

    public enum KeyCode { X = 120 }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        /// <summary>
        /// Only prints the clip's name, and Stop does nothing, unlike Unity, which plays and stops
        /// the sound.
        /// </summary>
        public void Play() => Console.WriteLine("music: " + clip?.name);

        public void Stop() { }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.sounds.Add((clip.name, volume));
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sound: {0} at volume {1:0.00}", clip.name, volume));
        }
    }

    /// <summary>Looks straight down its y axis: screen x and y are world x and z, depth is the height below it.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Live(typeof(Camera)).FirstOrDefault(c => c.CompareTag("MainCamera")) as Camera;

        /// <summary>
        /// Ignores the camera's x and z position, its rotation and its field of view, unlike
        /// Unity's projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x, p.z, transform.position.y - p.y);
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, transform.position.y - p.z, p.y);
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public float shadowStrength = 1f;
    }

    public class Collider : Component { }

    public class Material
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        [NonSerialized] private Material m_Material;

        /// <summary>Each renderer has its own material.</summary>
        public Material material => m_Material ??= new Material();
    }
}
