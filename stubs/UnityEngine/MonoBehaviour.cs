// Stand-in for Unity's UnityEngine.MonoBehaviour: lifecycle messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly ConcurrentDictionary<(Type, string), MethodInfo> Messages = new ConcurrentDictionary<(Type, string), MethodInfo>();
        internal bool awoken, started, enabledCalled;
        internal readonly List<Coroutine> Coroutines = new List<Coroutine>();

        public static void print(object message) => Debug.Log(message);

        internal static MethodInfo FindMessage(Type type, string name)
        {
            return Messages.GetOrAdd((type, name), key =>
            {
                for (var t = key.Item1; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == key.Item2 && x.GetParameters().Length == 0 && !x.IsGenericMethod);
                    if (m != null) return m;
                }
                return null;
            });
        }

        internal void Send(string name)
        {
            var m = FindMessage(GetType(), name);
            if (m == null) return;
            try
            {
                var r = m.Invoke(this, null);
                // An Awake that returns IEnumerator is started as a coroutine here, although Unity
                // does not run Awake as a coroutine.
                if (r is IEnumerator e && (name == "Start" || name == "Awake" || name == "OnEnable")) StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, this); }
        }

        internal void CallByName(string name, object arg)
        {
            for (var t = GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m == null) continue;
                var r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e) StartCoroutine(e);
                return;
            }
        }

        internal void ResetState()
        {
            awoken = started = enabledCalled = false;
            typeof(MonoBehaviour).GetField(nameof(Coroutines), BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, new List<Coroutine>());
        }

        internal void ActivateBehaviour()
        {
            if (destroyed || !gameObject.activeInHierarchy) return;
            if (!awoken) { awoken = true; StandIn.Engine.Register(this); Send("Awake"); }
            if (enabled && !enabledCalled && !destroyed && gameObject.activeInHierarchy) { enabledCalled = true; Send("OnEnable"); }
        }

        internal void DeactivateBehaviour(bool stopCoroutines)
        {
            if (stopCoroutines) StopAllCoroutines();
            if (enabledCalled) { enabledCalled = false; Send("OnDisable"); }
        }

        internal void DestroyBehaviour(bool wasActive)
        {
            DeactivateBehaviour(true);
            if (awoken) Send("OnDestroy");
            StandIn.Engine.Unregister(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var c = new Coroutine(this, routine);
            Coroutines.Add(c);
            c.Advance();
            return c;
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            // If no method has this name, m is null and the next line throws
            // NullReferenceException, whereas Unity logs an error that the coroutine could not be
            // started.
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            var c = StartCoroutine(e);
            c.methodName = methodName;
            return c;
        }
        public void StopAllCoroutines() { foreach (var c in Coroutines.ToList()) c.Stop(); }

        public void Invoke(string methodName, float time) => StandIn.Engine.AddInvoke(this, methodName, time, -1f);
        public void CancelInvoke() => StandIn.Engine.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => StandIn.Engine.CancelInvoke(this, methodName);
        public bool IsInvoking() => StandIn.Engine.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => StandIn.Engine.IsInvoking(this, methodName);
    }
}
