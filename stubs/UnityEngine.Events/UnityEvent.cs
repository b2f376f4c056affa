// Stand-in for Unity's UnityEngine.Events: UnityEvent and UnityAction; Invoke calls every listener.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        public abstract void RemoveAllListeners();
    }

    [Serializable]
    public abstract class UnityEventList<TAction> : UnityEventBase where TAction : Delegate
    {
        /// <summary>
        /// Only listeners added in code are kept; Unity also invokes persistent listeners
        /// serialized from the Inspector.
        /// </summary>
        protected readonly List<TAction> listeners = new List<TAction>();
        public void AddListener(TAction call) => listeners.Add(call);
        public void RemoveListener(TAction call) => listeners.Remove(call);
        public override void RemoveAllListeners() => listeners.Clear();
        protected void Each(Action<TAction> invoke) { foreach (var l in listeners.ToArray()) invoke(l); }
    }

    [Serializable] public class UnityEvent : UnityEventList<UnityAction> { public void Invoke() => Each(l => l()); }
    [Serializable] public class UnityEvent<T0> : UnityEventList<UnityAction<T0>> { public void Invoke(T0 a) => Each(l => l(a)); }
    [Serializable] public class UnityEvent<T0, T1> : UnityEventList<UnityAction<T0, T1>> { public void Invoke(T0 a, T1 b) => Each(l => l(a, b)); }
    [Serializable] public class UnityEvent<T0, T1, T2> : UnityEventList<UnityAction<T0, T1, T2>> { public void Invoke(T0 a, T1 b, T2 c) => Each(l => l(a, b, c)); }
    [Serializable] public class UnityEvent<T0, T1, T2, T3> : UnityEventList<UnityAction<T0, T1, T2, T3>> { public void Invoke(T0 a, T1 b, T2 c, T3 d) => Each(l => l(a, b, c, d)); }
}
