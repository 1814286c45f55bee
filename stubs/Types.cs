// Stand-in for the engine's value types, services and plain components (UnityEngine), not the real
// engine: only the members the scripts call. No sound device, no renderer, no physics.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
        public static float Ceil(float f) => MathF.Ceiling(f);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>Leaves out the maximum.</summary>
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        /// <summary>Takes both ends.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + random.Next() / (float)(int.MaxValue - 1) * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        /// <summary>
        /// Plain fields that stay at whatever the host writes; Unity's Time values are read-only
        /// properties the engine updates each frame.
        /// </summary>
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString());
        public static void LogWarning(object message) => Write(message?.ToString());
        public static void LogError(object message)
        {
            Write(message?.ToString());
            Console.Error.WriteLine(message);
        }

        static void Write(string line) => Host.Log.Add(line);
    }

    public enum KeyCode { L }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static Touch[] touchList = new Touch[0];
        /// <summary>
        /// Any name is accepted and matched against the held set, ignoring case; Unity throws for a
        /// key name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) => keys.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
        public static Touch[] touches => touchList;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Always the same instance, built once; Unity's Camera.main looks up the camera tagged
        /// MainCamera and can be null.
        /// </summary>
        public static Camera main { get; } = new Camera();
        /// <summary>A screen point at the camera's depth.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, -10);
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture { }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth argument is ignored here, while Unity uses it to size the depth buffer.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }

        /// <summary>No graphics device here, so there is no texture memory to free.</summary>
        public void Release() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class Material : Object { }

    public class Font : Object
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public enum TextAnchor { MiddleCenter }

    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color = Color.white;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        /// <summary>No sound device: playing holds from Play to Stop.</summary>
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public Collider2D collider;
    }
}
