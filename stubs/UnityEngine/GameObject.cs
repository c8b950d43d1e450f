// Stand-in for the Unity engine's objects: GameObject, Component, Transform, MonoBehaviour and
// coroutines, with Unity's messages, hierarchy, Instantiate and Destroy. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Copies the hierarchy with its components; references inside it point at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>();
            GameObject copy = Copy(original, null, copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Only public instance fields are copied and remapped, unlike Unity, which also copies
            // private fields marked SerializeField.
            foreach (var pair in copies)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        field.SetValue(pair.Value, Remap(field.GetValue(from), copies));
            if (copy.activeInHierarchy)
                Player.Enable(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject from, Transform parent, Dictionary<object, object> copies)
        {
            var copy = new GameObject(from.name) { tag = from.tag, active = from.active };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = from.transform.localPosition;
            copy.transform.localRotation = from.transform.localRotation;
            copies[from] = copy;
            copies[from.transform] = copy.transform;
            // Each component is made anew by its type and the Transform is skipped, so a
            // RectTransform on the original becomes a plain Transform in the copy, unlike Unity.
            foreach (Component c in from.components.Skip(1))
                copies[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
            for (int i = 0; i < from.transform.childCount; i++)
                Copy(from.transform.GetChild(i).gameObject, copy.transform, copies);
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> copies)
        {
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy[i] = (Object)Remap(copy[i], copies);
                return copy;
            }
            // Listeners added at runtime are copied and retargeted to the copy, unlike Unity,
            // where Instantiate keeps only persistent listeners and drops those added by
            // AddListener.
            if (value is UnityEvent e)
            {
                var copy = new UnityEvent();
                foreach (UnityAction call in e.calls)
                    copy.AddListener(call.Target != null && copies.TryGetValue(call.Target, out object target)
                        ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method) : call);
                return copy;
            }
            return value != null && copies.TryGetValue(value, out object mapped) ? mapped : value;
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame, but the reference still tests
        /// non-null, unlike Unity, where a destroyed object compares equal to null.
        /// </summary>
        public static void Destroy(GameObject obj) => Player.doomed.Add(obj);
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal bool active = true;
        internal bool live = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Player.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// A Transform of another kind, such as a RectTransform, takes the place of the plain one.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.go = this;
            if (c is Transform && components.Count > 0)
                components[0] = c;
            else
                components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Player.Enable(this, value);
        }

        public static GameObject Find(string name) => Player.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        /// <summary>
        /// The tag is read-only here, unlike Unity, where Component.tag can also be set.
        /// </summary>
        public string tag => go.tag;

        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// Only as SetParent(parent, false) is called here: the local position and rotation stay.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        /// <summary>
        /// Runs the routine to its first yield at once; the player resumes it in later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            Player.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine) => Player.coroutines.RemoveAll(c => c.routine == routine);

        public void StopAllCoroutines() => Player.coroutines.RemoveAll(c => c.owner == this);

        internal void Send(string message, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : args);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        object wait;
        float until;

        internal bool Ready => wait is WaitForSeconds ? Time.time >= until - 0.0001f : !(wait is Coroutine c) || c.done;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                Player.coroutines.Remove(this);
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds w)
                until = Time.time + w.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
