// Stands in for Unity's player loop, Time, Application and Debug: fixed 1/60 s frames, no sleeping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float frame_time = 1f / 60f;
        public static bool quit;
        internal static int frame;
        internal static double now { get { return frame / 60.0; } }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> later = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> live_objects() { return objects.FindAll(g => !g.destroyed); }

        /// <summary>
        /// Each frame sends only Start and Update. Unity also sends FixedUpdate, LateUpdate and
        /// other messages, which behaviours here never receive.
        /// </summary>
        public static void Frame()
        {
            if (quit) return;
            frame++;
            Input.sample();
            foreach (KeyValuePair<Object, double> d in later.ToArray())
                if (d.Value <= now + 1e-9) { later.Remove(d); d.Key.destroy_now(); }

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb) behaviours.Add(mb);
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.started && mb)
                {
                    mb.started = true;
                    if (call(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
                }
            foreach (MonoBehaviour mb in behaviours) if (mb) call(mb, "Update");

            foreach (Coroutine co in coroutines.ToArray()) if (co.started_frame != frame) co.step();
            coroutines.RemoveAll(co => co.done);
            Input.mouseScrollDelta = new Vector2(0f, 0f);
        }

        public static void Run(float seconds)
        {
            double end = now + seconds - 1e-9;
            while (now < end && !quit) Frame();
        }

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            later.Clear();
            frame = 0;
            quit = false;
            Input.reset();
            PlayerPrefs.forget();
            Random.seed();
        }

        internal static void destroy_later(Object o, double when) { later.Add(new KeyValuePair<Object, double>(o, when)); }

        internal static void stop_coroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true;
        }

        // Calls a message method (private or public, no parameters) if the behaviour has one; an exception is logged.
        internal static object call(MonoBehaviour mb, string method)
        {
            MethodInfo m = find(mb.GetType(), method);
            if (m == null) return null;
            try { return m.Invoke(mb, null); }
            catch (TargetInvocationException ex) { Debug.Log(method + " failed: " + ex.InnerException); return null; }
        }

        static MethodInfo find(Type type, string method)
        {
            if (methods.TryGetValue((type, method), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { found = m; break; }
            }
            methods[(type, method)] = found;
            return found;
        }
    }

    public static class Time
    {
        public static float time { get { return (float)EngineLoop.now; } }
        /// <summary>
        /// deltaTime is always 1/60 here, while Unity's is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return EngineLoop.frame_time; } }
        /// <summary>
        /// This is the frame clock rather than wall-clock time as in Unity, so it stops between
        /// frames and always equals Time.time.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)EngineLoop.now; } }
    }

    public static class Application
    {
        // Ends the player loop; behaviours get OnApplicationQuit, as in Unity.
        public static void Quit()
        {
            if (EngineLoop.quit) return;
            EngineLoop.quit = true;
            foreach (GameObject g in EngineLoop.objects.ToArray())
                foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) EngineLoop.call(mb, "OnApplicationQuit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }
}
