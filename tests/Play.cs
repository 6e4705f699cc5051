/*
 * Test harness that gives each test a clean game run. FreshRun clears the game assembly's writable
 * statics, resets the engine and fixes the random seed. Start then applies any saved progress,
 * lets the caller adjust the scene builder, and starts scene 0 through the runner. Test
 * parallelization is disabled because all of this state is static.
 */
using System;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// One run of the game as a player starts it: fresh statics (as Unity's domain reload gives),
    /// saved progress, scene 0 from the example's builder, and the example's command runner.
    /// </summary>
    public class Play
    {
        /// <summary>
        /// Each Play gets its own runner, and Do sends commands through it in order.
        /// </summary>
        public readonly CommandRunner Runner = new CommandRunner();

        public static GameManager Gm => GameManager.instance;

        public static void FreshRun()
        {
            var game = typeof(GameManager).Assembly;
            // Walks each type and its base chain while it stays in the game assembly, skipping
            // open generics and UnityEngine namespaces. Every static field that is neither const
            // nor readonly is set to its type's default.
            foreach (var type in game.GetTypes())
                for (var t = type; t != null && t.Assembly == game && !t.ContainsGenericParameters && !(t.Namespace ?? "").StartsWith("UnityEngine"); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            Engine.Reset();
            // A fixed seed keeps random-driven game behaviour the same on every run.
            UnityEngine.Random.InitState(7);
        }

        public static Play Start(Action<SceneBuilder> setup = null, params (string key, int value)[] progress)
        {
            FreshRun();
            // Any progress pair also sets "ilk" to 1 before the pairs themselves are written.
            if (progress.Length > 0) PlayerPrefs.SetInt("ilk", 1);
            foreach (var (key, value) in progress) PlayerPrefs.SetInt(key, value);
            var builder = new SceneBuilder();
            setup?.Invoke(builder);
            CommandRunner.Start(builder);
            return new Play();
        }

        public Play Do(params string[] commands)
        {
            foreach (var command in commands) Runner.Run(command);
            return this;
        }

        public static GameObject Find(string what) { return CommandRunner.Find(what); }

        /// <summary>
        /// Matches a whole logged line exactly, not a substring.
        /// </summary>
        public static bool Logged(string line) { return Debug.Logged.Contains(line); }

        public static int Count(string line) { return Debug.Logged.Count(l => l == line); }

        public static int Standing(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
    }
}
