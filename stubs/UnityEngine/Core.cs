// Stand-in for the game engine's (UnityEngine) value types, input, time, log, assets and plain
// components, with only the members the game's scripts call. Sounds are written to the log by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        /// <summary>Rotation by z, then x, then y degrees.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Multiply(Multiply(Axis(0f, 1f, 0f, y), Axis(1f, 0f, 0f, x)), Axis(0f, 0f, 1f, z));
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Round(float f) { return (float)Math.Round(f); }
        public static float Lerp(float a, float b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
    }

    public static class Time
    {
        /// <summary>
        /// Always the fixed step of 0.02 s, in Update as well; in the engine, deltaTime in Update
        /// is the measured length of the frame, and it equals the fixed step only inside
        /// FixedUpdate.
        /// </summary>
        public static float deltaTime { get { return EngineHost.StepSeconds; } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.KeyDown(key); }
        /// <summary>The device's tilt; x is sideways.</summary>
        public static Vector3 acceleration { get { return EngineHost.tilt; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] List<Keyframe> _keys = new List<Keyframe>();

        public Keyframe[] keys { get { return _keys.ToArray(); } }
        public int length { get { return _keys.Count; } }

        /// <summary>Adds a key in time order and returns its index.</summary>
        public int AddKey(float time, float value)
        {
            // Here a key is still inserted at a time that already has one, after the existing
            // keys, and its index is returned; the engine's AddKey adds nothing in that case and
            // returns -1.
            int index = _keys.FindIndex(k => k.time > time);
            if (index < 0) index = _keys.Count;
            _keys.Insert(index, new Keyframe(time, value));
            return index;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>For the host: the prefab that Load answers for that path. It never runs itself.</summary>
        public static void Register(string path, GameObject prefab)
        {
            EngineHost.MarkAsset(prefab);
            assets[path] = prefab;
        }

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Material : Object { }
    public class Collider : Component { }
    public class Rigidbody : Component { public bool isKinematic; }
    public class MeshRenderer : Component { public Material material; }
    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;

        public void Play() { Debug.Log("Sound: " + (clip ? clip.name : "none")); }

        /// <summary>
        /// Position and volume are ignored here; the engine plays the clip from a temporary source
        /// at that point, at that volume.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            Debug.Log("Sound: " + (clip ? clip.name : "none"));
        }
    }

    /// <summary>The sign-in service, answered by the Play Games stand-in on a later step.</summary>
    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();

        class LocalUser : SocialPlatforms.ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                EngineHost.Later(() =>
                {
                    bool signedIn = !GooglePlayGames.PlayGamesPlatform.Refuse;
                    Debug.Log("Play Games: " + (signedIn ? "signed in" : "sign-in failed"));
                    callback(signedIn);
                });
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The game has one scene; nothing here is called.</summary>
    public static class SceneManager { }
}
