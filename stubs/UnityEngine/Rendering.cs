// Stand-in for the Unity engine: logging, animators, particle systems, renderers and
// materials keep their state; nothing is drawn or animated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static readonly List<string> Logged = new List<string>();

        public static void Log(object message)
        {
            var line = message == null ? "Null" : message.ToString();
            Logged.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>
        /// LogError and LogException only add a plain line like Log; Unity logs them as errors,
        /// LogException with its stack trace.
        /// </summary>
        public static void LogError(object message) { Log(message); }

        public static void LogException(Exception exception) { Log(exception.GetType().Name + ": " + exception.Message); }

        /// <summary>
        /// Draws nothing here; in Unity the ray shows in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, object> parameters = new Dictionary<string, object>();
        private Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }

        internal override void Cloned()
        {
            parameters = new Dictionary<string, object>(parameters);
            layerWeights = new Dictionary<int, float>(layerWeights);
        }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public Color startColor
            {
                get { return system.color; }
                set { system.color = value; }
            }
        }

        private Color color = Color.white;

        public bool isPlaying { get; private set; }
        public bool enableEmission { get; set; } = true;
        public MainModule main => new MainModule(this);

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (var system in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) system.isPlaying = true;
        }

        public void Stop()
        {
            foreach (var system in GetComponentsInChildren<ParticleSystem>()) system.isPlaying = false;
        }
    }

    public class Material : Object
    {
        private Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color { get; set; } = Color.white;

        /// <summary>
        /// Named colors are kept apart from color here, so SetColor on the main color name leaves
        /// color unchanged, while in Unity both reach the same shader property.
        /// </summary>
        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        private readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Sprite : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual object Invoke(string methodName, object[] args)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (m.Name == methodName && m.GetParameters().Length == args.Length) return m.Invoke(this, args);
            return null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }
}
