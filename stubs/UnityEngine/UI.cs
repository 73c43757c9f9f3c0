// Stand-in for Unity's UI text and scene manager, not the engine itself: only what the scripts and
// the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string next;

        // The host registers how to build each scene, as a scene file would hold it.
        public static void Register(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string name) => next = name;

        // At the end of a frame: the running scene gives way to the one asked for.
        internal static void Apply()
        {
            if (next == null) return;
            var build = scenes[next];
            next = null;
            foreach (var script in Engine.Find<MonoBehaviour>()) Engine.Call(script, "OnDestroy");
            Engine.Clear();
            build();
        }
    }
}
