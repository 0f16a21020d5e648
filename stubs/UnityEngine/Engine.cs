// Stand-in for the engine's player loop and its clock: Engine.Frame runs one frame (Awake and
// OnEnable for new scripts, Start, due Invokes and coroutines, Update, LateUpdate, then a pending
// scene load); the example and the tests call it, since there is no engine to do so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Func<bool> ready;
        }

        static readonly List<(float at, Object owner, Action action)> timers = new List<(float, Object, Action)>();
        static readonly List<Routine> routines = new List<Routine>();

        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            Wake();
            foreach (var b in Running())
                if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (var t in timers.Where(t => t.at <= Time.time).OrderBy(t => t.at).ToArray())
            {
                timers.Remove(t);
                if (t.owner is null || t.owner) t.action();
            }
            foreach (var r in routines.ToArray())
                if (!r.owner) routines.Remove(r);
                else if (r.ready()) Step(r);
            foreach (var b in Running()) Call(b, "Update");
            foreach (var b in Running()) Call(b, "LateUpdate");
            SceneManager.LoadPending();
        }

        /// <summary>Destroys every object, kept ones too, drops timers and coroutines, and restarts the clock.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray()) Object.Destroy(go);
            timers.Clear();
            routines.Clear();
            SceneManager.LoadScene(null); // drops a pending load
            Time.time = Time.timeSinceLevelLoad = 0;
            Time.frameCount = 0;
        }

        static MonoBehaviour[] Scripts() => GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();

        /// <summary>Woken scripts that are enabled on active objects, checked as each is reached.</summary>
        static IEnumerable<MonoBehaviour> Running() => Scripts().Where(b => b && b.awoken && b.isActiveAndEnabled);

        /// <summary>Awake, then OnEnable, for scripts on active objects that have not woken yet.</summary>
        internal static void Wake()
        {
            foreach (var b in Scripts())
            {
                if (!b || b.awoken || !b.gameObject.activeInHierarchy) continue;
                b.awoken = true;
                Call(b, "Awake");
                if (b.enabled) Call(b, "OnEnable");
            }
        }

        internal static void After(float seconds, Object owner, Action action) => timers.Add((Time.time + seconds, owner, action));

        /// <summary>Calls a script's method by name; an exception is logged and the frame goes on.</summary>
        internal static object Call(MonoBehaviour b, string method, params object[] args)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
        }

        /// <summary>Runs a coroutine to its next yield, and sets what it waits for.</summary>
        static void Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                try
                {
                    if (!top.MoveNext()) { r.stack.Pop(); continue; }
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    break;
                }
                object y = top.Current;
                if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
                int frame = Time.frameCount;
                float at = Time.time + ((y as WaitForSeconds)?.seconds ?? 0);
                r.ready = y is WWW www ? () => www.isDone
                    : y is AsyncOperation op ? () => op.isDone
                    : () => Time.frameCount > frame && Time.time >= at;
                return;
            }
            routines.Remove(r);
        }
    }

    public static class Time
    {
        internal static float time;
        internal static int frameCount;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
