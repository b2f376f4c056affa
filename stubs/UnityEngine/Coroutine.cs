// Stand-in for Unity's coroutine types: YieldInstruction, Coroutine, the Wait* instructions,
// CustomYieldInstruction and AsyncOperation. The stand-in's frame driver resumes them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resumeAt;
        internal bool done;
        private bool running;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal void Stop() { done = true; stack.Clear(); owner.Coroutines.Remove(this); }

        /// <summary>Whether the thing this coroutine waits on lets it go on in the given phase.</summary>
        internal bool Ready(StandIn.Phase phase)
        {
            switch (waiting)
            {
                case WaitForEndOfFrame _: return phase == StandIn.Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == StandIn.Phase.Fixed;
                case WaitForSeconds _: return phase == StandIn.Phase.Update && Time.time >= resumeAt;
                case Coroutine c: return phase == StandIn.Phase.Update && c.done;
                case AsyncOperation op: return op.isDone; // in the frame it is done, as in Unity: a loaded scene's objects Start after
                default: return phase == StandIn.Phase.Update;
            }
        }

        internal void Advance()
        {
            if (done || running) return;
            running = true;
            try
            {
                while (stack.Count > 0)
                {
                    var top = stack.Peek();
                    bool moved;
                    try { moved = top.MoveNext(); }
                    catch (Exception ex) { Debug.LogException(ex, owner); Stop(); return; }
                    if (!moved) { stack.Pop(); continue; }
                    var current = top.Current;
                    if (current is IEnumerator nested) { stack.Push(nested); continue; }
                    if (current is Coroutine c && c.done) continue;
                    if (current is AsyncOperation op && op.isDone) continue;
                    waiting = current;
                    if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                    return;
                }
                done = true;
                owner.Coroutines.Remove(this);
            }
            finally { running = false; }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float until;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        private bool doneValue;
        private Action<AsyncOperation> onCompleted;
        public bool isDone => doneValue;
        public float progress { get; internal set; }
        /// <summary>
        /// This value is only stored; unlike Unity, nothing here orders operations by it.
        /// </summary>
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { onCompleted += value; if (doneValue) value(this); }
            remove => onCompleted -= value;
        }
        internal void Complete()
        {
            if (doneValue) return;
            progress = 1f;
            doneValue = true;
            onCompleted?.Invoke(this);
        }
    }
}
