// Stand-in for Unity's value types, time, random numbers, settings, input, resources, physics 2D,
// audio, lights and renderers: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    /// <summary>Only the turn about z, the one axis a 2D game turns on.</summary>
    public struct Quaternion
    {
        public float z;
        public static Quaternion identity => new Quaternion();
        /// <summary>
        /// Euler keeps only z and ignores x and y, unlike Unity, whose Euler turns about all three
        /// axes.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { z = z }; }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double r = q.z * Math.PI / 180, cos = Math.Round(Math.Cos(r), 6), sin = Math.Round(Math.Sin(r), 6);
            return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
        }
    }

    public static class Mathf
    {
        // Halves round to the even number, as Unity's do.
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // The maximum is excluded for ints and included for floats.
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
    }

    public static class Time
    {
        internal static double total;
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time => (float)total;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void Quit() { Engine.quit = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run, whereas Unity's PlayerPrefs keeps them
        /// on disk between runs.
        /// </summary>
        internal static readonly Dictionary<string, float> prefs = new Dictionary<string, float>();
        public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out float value) ? value : defaultValue; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
    }

    public static class Input
    {
        /// <summary>
        /// Every axis but Horizontal reads 0 here, whereas Unity reads each axis set up in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? Engine.horizontal : 0f; }
    }

    public static class Resources
    {
        /// <summary>The objects of that type that the scene put under a folder of that name.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            return Engine.objects.Where(o => o.transform.parent?.gameObject.name == path && systemTypeInstance.IsInstanceOfType(o)).ToArray();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component
    {
        public bool freezeRotation;
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        void Awake() { if (playOnAwake) Play(); }
    }

    public class Light : Behaviour { }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame; names compare without regard to case.
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
