// Stand-in for the Unity engine: objects, components and their messages. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        private string objectName;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject;
            return Instantiate(original, go.transform.position, go.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only GameObjects clone; given a component, Unity copies its object and returns the
            // matching component.
            var go = original as GameObject;
            return (T)(Object)Engine.Clone(go, position, rotation);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            // Only GameObjects are destroyed; a Component passed here stays, whereas Unity removes
            // it.
            if (obj is GameObject go) Engine.DestroyAt(go, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.Mark(g => g.persistent = true);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.Objects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                    if (c is T found) return found;
            }
            return null;
        }

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        internal bool prefab;
        internal bool active = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }

        internal GameObject(GameObject original)
        {
            name = original.name;
            tag = original.tag;
            layer = original.layer;
            active = original.active;
        }

        internal void AttachTransform(Transform t)
        {
            transform = t;
            t.gameObject = this;
            components.Add(t);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            // Deactivating calls no OnDisable, which Unity would call.
            active = value;
            if (value && activeInHierarchy) Engine.Wake(this);
        }

        /// <summary>
        /// Matches the plain name only; Unity also resolves '/'-separated paths.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.WakeAdded(this, c);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // No error when nothing receives it, unlike Unity's default RequireReceiver.
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b) b.Call(methodName, value == null ? new object[0] : new[] { value });
        }

        internal void Mark(Action<GameObject> action)
        {
            action(this);
            foreach (var child in transform.children) child.gameObject.Mark(action);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            gameObject.Mark(g =>
            {
                if (!g.activeInHierarchy) return;
                foreach (var c in g.components)
                    if (c is T t) found.Add(t);
            });
            return found.ToArray();
        }

        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal bool awoken, started;
        internal List<(string method, float at)> invokes = new List<(string, float)>();
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override void Cloned()
        {
            awoken = started = false;
            invokes = new List<(string, float)>();
            coroutines = new List<Coroutine>();
        }

        internal static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            return methods[key] = found;
        }

        internal object Call(string name, params object[] args)
        {
            var m = Find(GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Call(methodName));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine };
            coroutines.Add(co);
            Engine.Advance(this, co);
            return co;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var so = (T)Activator.CreateInstance(typeof(T), true);
            so.name = typeof(T).Name;
            return so;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
