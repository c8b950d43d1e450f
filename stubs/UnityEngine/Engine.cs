// Stand-in for the rest of the Unity engine that the scripts call: time, physics boxes, saved
// settings, the log, input, sound without sound, scenes, UI text and events. No rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
        /// <summary>
        /// Each frame lasts one fixed step here, unlike Unity, where deltaTime is the measured time
        /// of the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    /// <summary>
    /// An axis-aligned box of the given size around its object's position.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// This test ignores rotation and compares world-axis extents only, unlike Unity, whose box
        /// colliders turn with their object.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Player.Colliders().Where(c =>
            {
                Vector3 p = c.transform.position, d = new Vector3(
                    Math.Max(Math.Abs(position.x - p.x) - c.size.x / 2, 0),
                    Math.Max(Math.Abs(position.y - p.y) - c.size.y / 2, 0),
                    Math.Max(Math.Abs(position.z - p.z) - c.size.z / 2, 0));
                return d.magnitude <= radius;
            }).ToArray();
        }
    }

    /// <summary>
    /// Saved settings, kept in memory for the run; a missing key reads 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error, unlike Unity, which writes them to the Console and the
        /// player log.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>
    /// A phone has no keyboard: every axis reads 0.
    /// </summary>
    public static class Input
    {
        public static float GetAxis(string axisName) => 0;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string scene;
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: Unity adds the required component when the script is added, but
        /// this stub adds nothing.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { scene = sceneName };
            Player.loads.Add(operation);
            return operation;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }
}

namespace UnityEngine.Rendering
{
    // CarWays imports this namespace and uses nothing of it: this type lets the import build.
    public enum ShadowCastingMode { Off, On }
}
