// Stand-in for the Unity engine: the player loop that a host drives frame by frame, scenes,
// time, input, the camera and PlayerPrefs. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class MainThread : TaskScheduler
        {
            private readonly Queue<Task> queue = new Queue<Task>();

            protected override void QueueTask(Task task) { queue.Enqueue(task); }
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) { return false; }
            protected override IEnumerable<Task> GetScheduledTasks() { return queue.ToArray(); }

            public void Pump()
            {
                while (queue.Count > 0) TryExecuteTask(queue.Dequeue());
            }
        }

        private static readonly MainThread mainThread = new MainThread();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly List<(GameObject go, float at)> destroys = new List<(GameObject, float)>();
        private static int? pendingLoad;
        private static bool building;

        internal static int loadedLevel;

        public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

        public static void LoadScene(int buildIndex) { Run(() => Load(buildIndex)); }

        public static GameObject Prefab(GameObject root)
        {
            root.Mark(g => g.prefab = true);
            return root;
        }

        public static void Run(Action action)
        {
            var task = new Task(action);
            task.Start(mainThread);
            mainThread.Pump();
            task.GetAwaiter().GetResult();
        }

        public static void Step()
        {
            Run(Frame);
        }

        public static void Reset()
        {
            objects.Clear();
            scenes.Clear();
            destroys.Clear();
            pendingLoad = null;
            loadedLevel = 0;
            Time.time = 0f;
            Time.frameCount = 0;
            Input.SetMouse(false, false, Vector3.zero);
            Input.EndFrame();
            PlayerPrefs.DeleteAll();
            Debug.Logged.Clear();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.prefab && !g.destroyed).ToList(); }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
        }

        private static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            // Bodies move once per frame by deltaTime, not on Unity's separate fixed physics
            // timestep.
            foreach (var body in Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()))
                body.Simulate(Time.deltaTime);
            var live = Behaviours();
            foreach (var b in live)
                if (!b.started && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
            foreach (var b in live)
                if (b.started && !b.destroyed && b.gameObject.activeInHierarchy) b.Call("Update");
            foreach (var b in Behaviours())
            {
                var due = b.invokes.Where(i => i.at <= Time.time + 1e-4f).ToList();
                foreach (var i in due)
                {
                    if (b.destroyed || !b.invokes.Remove(i)) continue;
                    b.Call(i.method);
                }
            }
            foreach (var b in Behaviours())
                foreach (var co in b.coroutines.ToList())
                    if (!b.destroyed && co.frame < Time.frameCount && co.resumeAt <= Time.time + 1e-4f) Advance(b, co);
            foreach (var d in destroys.ToList())
                if (d.at <= Time.time + 1e-4f) { destroys.Remove(d); DestroyNow(d.go); }
            if (pendingLoad.HasValue) Load(pendingLoad.Value);
            Input.EndFrame();
        }

        internal static void Advance(MonoBehaviour owner, Coroutine co)
        {
            try
            {
                if (co.routine.MoveNext())
                {
                    co.frame = Time.frameCount;
                    // Anything yielded other than WaitForSeconds waits one frame; Unity would wait
                    // for a yielded coroutine to finish.
                    co.resumeAt = co.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            owner.coroutines.Remove(co);
        }

        internal static void LoadLater(int buildIndex) { pendingLoad = buildIndex; }

        private static void Load(int buildIndex)
        {
            pendingLoad = null;
            foreach (var go in objects.Where(g => !g.persistent && g.transform.parent == null).ToList()) DestroyNow(go);
            destroys.RemoveAll(d => d.go.destroyed);
            building = true;
            try
            {
                // An unregistered index throws KeyNotFoundException here; Unity logs an error
                // instead.
                scenes[buildIndex]();
            }
            finally
            {
                building = false;
            }
            loadedLevel = buildIndex;
            foreach (var go in Objects()) WakeSelf(go);
        }

        internal static void Wake(GameObject root)
        {
            if (building || root.prefab) return;
            root.Mark(WakeSelf);
        }

        private static void WakeSelf(GameObject go)
        {
            if (!go.activeInHierarchy || go.prefab) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed) continue;
                if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
                b.Call("OnEnable");
            }
        }

        internal static void WakeAdded(GameObject go, Component c)
        {
            if (building || go.prefab || !(c is MonoBehaviour b)) return;
            b.awoken = true;
            b.Call("Awake");
            b.Call("OnEnable");
        }

        internal static void DestroyAt(GameObject go, float at) { destroys.Add((go, at)); }

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            go.Mark(g =>
            {
                foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) b.Call("OnDestroy");
            });
            go.Mark(g =>
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                objects.Remove(g);
            });
            go.transform.parentTransform?.children.Remove(go.transform);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
            if (!building) copy.Mark(WakeSelf);
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original);
            map[original] = copy;
            foreach (var c in original.components)
            {
                var cc = (Component)c.CloneShallow();
                cc.gameObject = copy;
                cc.Cloned();
                map[c] = cc;
                if (cc is Transform t) copy.AttachTransform(t);
                else copy.components.Add(cc);
            }
            objects.Add(copy);
            foreach (var child in original.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always 1/60 s; Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static bool isPlaying => true;
        /// <summary>
        /// Kept but unused; frames advance only when the host calls Step.
        /// </summary>
        public static int targetFrameRate { get; set; }
        public static int loadedLevel => Engine.loadedLevel;

        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    public enum KeyCode
    {
        R = 114
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static bool held, released;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is modelled; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static void SetMouse(bool buttonHeld, bool releasedThisFrame, Vector3 position)
        {
            held = buttonHeld;
            released = releasedThisFrame;
            mousePosition = position;
        }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        internal static void EndFrame()
        {
            released = false;
            keysDown.Clear();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed portrait size; Unity reports the real window or display.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public static Camera main
        {
            get
            {
                foreach (var go in Engine.Objects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Ints only, kept in memory; Unity writes PlayerPrefs to disk across runs.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out var v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadLater(sceneBuildIndex); }
    }
}
