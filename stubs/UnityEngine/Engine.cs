// The stand-in's own frame driver (not a Unity name): it plays Unity's part of stepping frames.
// Each Step advances Time by a fixed step and runs Start, FixedUpdate, Update, coroutines,
// LateUpdate, end-of-frame coroutines, timers and deferred destroys, in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public enum Phase { Fixed, Update, EndOfFrame }

    public static class Engine
    {
        /// <summary>Seconds one frame lasts in stand-in time.</summary>
        public static float FrameSeconds = 1f / 30f;

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<(float at, Action action)> timers = new List<(float, Action)>();
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<Action> nextFrame = new List<Action>();

        private sealed class Invocation { public MonoBehaviour target; public string method; public float at; public float repeat; }

        internal static void Register(MonoBehaviour b) { if (!behaviours.Contains(b)) behaviours.Add(b); }
        internal static void Unregister(MonoBehaviour b) { behaviours.Remove(b); invokes.RemoveAll(i => i.target == (object)b); }
        internal static void DestroyLater(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }
        internal static void Schedule(float seconds, Action action) => timers.Add((Time.time + seconds, action));
        /// <summary>Runs the action at the end of the next frame that begins (scene loads and unloads finish then).</summary>
        public static void NextFrame(Action action) => nextFrame.Add(action);

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat) =>
            invokes.Add(new Invocation { target = target, method = method, at = Time.time + time, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour target, string method) =>
            invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour target, string method) =>
            invokes.Any(i => i.target == (object)target && (method == null || i.method == method));

        /// <summary>Advances one frame.</summary>
        public static void Step()
        {
            Time.Advance(FrameSeconds);
            var pending = nextFrame.ToList();
            nextFrame.Clear();
            foreach (var b in Live()) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Send("Start"); }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (var b in Live()) if (b.started && b.isActiveAndEnabled) b.Send("FixedUpdate");
                Resume(Phase.Fixed);
            }
            foreach (var b in Live()) if (b.started && b.isActiveAndEnabled) b.Send("Update");
            RunInvokes();
            Resume(Phase.Update);
            foreach (var b in Live()) if (b.started && b.isActiveAndEnabled) b.Send("LateUpdate");
            foreach (var a in pending) a();
            Resume(Phase.EndOfFrame);
            FlushDestroys();
        }

        /// <summary>Steps frames for the given stand-in seconds.</summary>
        public static void Run(float seconds)
        {
            var frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameSeconds - 1e-4));
            for (var i = 0; i < frames; i++) Step();
        }

        /// <summary>Steps frames until the condition holds or the seconds run out; tells whether it held.
        /// Each frame also lets a millisecond of real time pass, for work on other threads.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            var end = Time.time + maxSeconds;
            while (!condition())
            {
                if (Time.time >= end) return false;
                Step();
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>Destroys every object, clears time, timers and scenes; the first scene is loaded and active.</summary>
        public static void Reset(string firstScene = "Main")
        {
            foreach (var go in GameObject.All.Where(g => g.transform.parent == null).ToList()) go.DestroyNow();
            behaviours.Clear(); destroyQueue.Clear(); timers.Clear(); invokes.Clear(); nextFrame.Clear();
            Time.ResetClock();
            SceneManager.ResetScenes(firstScene);
        }

        private static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();

        // Scripts run in their [DefaultExecutionOrder], lowest first; the others at 0, in the order they came.
        private static int Order(MonoBehaviour b)
        {
            var type = b.GetType();
            if (!orders.TryGetValue(type, out var order))
                orders[type] = order = (Attribute.GetCustomAttribute(type, typeof(DefaultExecutionOrder)) as DefaultExecutionOrder)?.order ?? 0;
            return order;
        }

        private static List<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed).OrderBy(Order).ToList();

        private static void Resume(Phase phase)
        {
            foreach (var b in Live())
            {
                if (!b.gameObject.activeInHierarchy) continue; // a disabled script's coroutines go on, as in Unity
                foreach (var c in b.Coroutines.ToList()) if (!c.done && c.Ready(phase)) c.Advance();
            }
            if (phase != Phase.Update) return;
            var due = timers.Where(t => t.at <= Time.time).ToList();
            timers.RemoveAll(t => t.at <= Time.time);
            foreach (var t in due) t.action();
        }

        private static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                if (!i.target.destroyed) i.target.CallByName(i.method, null);
            }
        }

        private static void FlushDestroys()
        {
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in queue) o.DestroyNow();
        }
    }
}
