// Stand-in for the Unity player loop: scenes registered by name and built by the start, frames of a
// fixed 0.02 s, messages to scripts, box triggers, rigidbody motion, coroutines and destruction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool loading;

        public static void Load(string name)
        {
            foreach (GameObject go in objects)
            {
                go.live = false;
                // Objects of the old scene get only OnDestroy, unlike Unity, which sends OnDisable
                // first.
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                    if (b.awake)
                        b.Send("OnDestroy");
            }
            objects.Clear();
            loads.Clear();
            coroutines.Clear();
            doomed.Clear();
            touching.Clear();
            scene = name;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && go.activeSelf)
                    Enable(go, true);
        }

        /// <summary>
        /// Takes an object built by the start out of the scene, to serve as a template for Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            go.live = false;
            for (int i = 0; i < go.transform.childCount; i++)
                Prefab(go.transform.GetChild(i).gameObject);
            return go;
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                b.Send("Awake");
            }
            b.Send("OnEnable");
        }

        internal static void Enable(GameObject go, bool on)
        {
            if (!go.live || loading)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (on)
                    Wake(b);
                else
                {
                    b.Send("OnDisable");
                    b.StopAllCoroutines();
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.transform.GetChild(i).gameObject.activeSelf)
                    Enable(go.transform.GetChild(i).gameObject, on);
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray())
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
                if (b.gameObject.activeInHierarchy && b.gameObject.live)
                    b.Send(message);
            }
        }

        /// <summary>
        /// One frame: a scene allowed to activate takes over, then FixedUpdate, motion and triggers
        /// (not while Time.timeScale is 0), Update, coroutines, and the objects destroyed.
        /// </summary>
        public static void Frame()
        {
            AsyncOperation next = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (next != null)
                Load(next.scene);
            Time.time += Time.deltaTime;
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                // Bodies move by velocity alone, with no gravity or collision response, unlike a
                // Unity Rigidbody, which falls by default.
                foreach (Rigidbody body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToArray())
                    body.transform.position += body.velocity * Time.deltaTime;
                Triggers();
            }
            Send("Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.Ready)
                    c.Step();
            // Destroyed objects get OnDisable but no OnDestroy, unlike Unity, which sends both.
            foreach (GameObject go in doomed)
            {
                if (go.activeInHierarchy)
                    Enable(go, false);
                Prefab(go);
                go.transform.SetParent(null, false);
            }
            doomed.Clear();
        }

        static void Triggers()
        {
            Collider[] all = Colliders().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
            foreach (var pair in now.Except(touching).ToArray())
                Touch(pair, "OnTriggerEnter");
            foreach (var pair in touching.Except(now).ToArray())
                Touch(pair, "OnTriggerExit");
            touching = now;
        }

        static void Touch((Collider a, Collider b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (self.gameObject.activeInHierarchy && self.gameObject.live)
                        b.Send(message, other);
        }

        internal static IEnumerable<Collider> Colliders() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>());
    }
}
