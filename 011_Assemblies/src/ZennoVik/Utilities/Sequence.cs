/*
 * Builds named, chainable lists of steps and plays them one after another over frames as Unity
 * coroutines. Sequence is a component that keeps a map from name to SequenceContainer. Init, Load
 * or InitOrLoad hand out a container whose builder methods append steps (callbacks, timed waits,
 * polled conditions, tweens, audio) to a multicast delegate and return the container for chaining.
 * Run starts RunSequenceContainer on the owning component. That coroutine invokes each step in the
 * order it was added and, after each one, waits for the step's returned duration, for any
 * condition the step installed and for any audio source it marked. Stop and StopImmediately only
 * change the container's status, which the runner checks between steps and during waits; a
 * finished or stopped container is cleared and dropped from the map unless it was run with keep.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;
using Object = UnityEngine.Object;
using Base = ZennoVik.Assemblies.Core.Base;
using Color = UnityEngine.Color;

namespace ZennoVik.Utilities
{
    /// <summary>
    /// One instance can drive many containers at once, each under its own name. The runner
    /// coroutines are started on this component, so they stop as Unity coroutines do when it is
    /// destroyed or its GameObject is deactivated.
    /// </summary>
    public class Sequence : MonoBehaviour
    {
        /// <summary>
        /// Shape of a plain step for Add and Remove: it takes nothing and returns nothing, so it
        /// never asks the runner to wait.
        /// </summary>
        public delegate void SequenceCallbackDelegate();

        /// <summary>
        /// Name used by Init, Load and InitOrLoad when the caller gives none, so a caller that
        /// needs only one sequence per component can skip naming it.
        /// </summary>
        public const string DEFAULT_NAME = "_blank";
        /// <summary>
        /// Live containers by name. Init adds an entry; Remove, Clear, or the runner at the end of
        /// a run without keep takes it out, so Exists turns false once a non-kept run ends.
        /// </summary>
        public Dictionary<string, SequenceContainer> sequenceMap = new Dictionary<string, SequenceContainer>();

        public bool Exists(string sequenceName)
        {
            return sequenceMap.ContainsKey(sequenceName);
        }

        /// <summary>
        /// Creates and registers a fresh, empty container. A name already in the map throws instead
        /// of replacing it, so steps already queued under that name are not lost. For a looping
        /// run, count is the number of passes (3 gives three, 0 and 1 both give one); -1 means no
        /// limit.
        /// </summary>
        public SequenceContainer Init(string sequenceName = DEFAULT_NAME, bool loop = false, int count = -1)
        {
            if (sequenceMap.ContainsKey(sequenceName))
            {
                throw new ZennoVikException("\"{0}\" is already initialized.".Sprintf(sequenceName));
            }

            sequenceMap[sequenceName] = new SequenceContainer(sequenceName, this);

            sequenceMap[sequenceName].loop = loop;
            sequenceMap[sequenceName].count = count;

            return sequenceMap[sequenceName];
        }

        /// <summary>
        /// Returns an existing container and overwrites its loop and count with the arguments,
        /// defaults included, so calling Load() with no arguments turns looping off. An unknown
        /// name throws.
        /// </summary>
        public SequenceContainer Load(string sequenceName = DEFAULT_NAME, bool loop = false, int count = -1)
        {
            if (!sequenceMap.ContainsKey(sequenceName))
            {
                throw new ZennoVikException("\"{0}\" is not initialized.".Sprintf(sequenceName));
            }

            sequenceMap[sequenceName].loop = loop;
            sequenceMap[sequenceName].count = count;
            return sequenceMap[sequenceName];
        }

        /// <summary>
        /// Reuses the container when the name exists. If that container is not running, skipForRun
        /// is set, so the builder calls chained after this one are ignored and the steps queued the
        /// first time replay unchanged; Run clears the flag again. A running container's steps are
        /// still added, and they take effect on its next pass.
        /// </summary>
        public SequenceContainer InitOrLoad(string seqenceName = DEFAULT_NAME, bool loop = false, int count = -1)
        {
            if (Exists(seqenceName))
            {
                // Load resets loop and count to their defaults here; the lines below put back the
                // caller's values.
                var resultSequence = Load(seqenceName);
                if (!resultSequence.running)
                {
                    resultSequence.skipForRun = true;
                }
                resultSequence.loop = loop;
                resultSequence.count = count;
                return resultSequence;
            }
            
            return Init(seqenceName, loop, count);
        }


        /// <summary>
        /// Drops only the map entry; the container is not cleared, so its queued steps and recorded
        /// tweens are left as they are. A missing name throws.
        /// </summary>
        public void Remove(string sequenceName)
        {
            if (!sequenceMap.ContainsKey(sequenceName))
            {
                throw new ZennoVikException("\"{0}\" is not initialized.".Sprintf(sequenceName));
            }

            sequenceMap.Remove(sequenceName);
        }

        /// <summary>
        /// Clears every container first, which stops and destroys their recorded tweens, then
        /// empties the map.
        /// </summary>
        public void Clear()
        {
            foreach (var sequence in sequenceMap)
            {
                sequence.Value.Clear();
            }

            sequenceMap.Clear();
        }

        /// <summary>
        /// The runner calls this at each stop point. When a stop was requested, it marks the
        /// container Stopped and not running, and it clears and unregisters the container unless
        /// keep is set. It then returns true so the caller ends the coroutine with yield break. Any
        /// other status returns false and changes nothing.
        /// </summary>
        private bool StopSequenceContainerIfNeeded(SequenceContainer sequenceContainer)
        {
            if (sequenceContainer.status == SequenceContainer.Status.Stopping
                || sequenceContainer.status == SequenceContainer.Status.StoppingImmediately)
            {
                sequenceContainer.status = SequenceContainer.Status.Stopped;
                sequenceContainer.running = false;
                if (!sequenceContainer.keep)
                {
                    sequenceContainer.Clear();
                    sequenceMap.Remove(sequenceContainer.name);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Coroutine that plays one pass of a container. A step returns a float: a negative value
        /// means go on at once, and zero or more means wait that many seconds of level time. After
        /// each step the runner also waits for the condition in waitForResultDelegate and for every
        /// audio source marked in waitingForFinishPlayMap. While Time.timeScale is zero it holds
        /// instead of advancing.
        /// </summary>
        private IEnumerator RunSequenceContainer(SequenceContainer sequenceContainer)
        {
            // Blocks a second coroutine on the same container, for example a second Run call
            // before the first pass ended. The new coroutine logs a warning and quits, and the
            // first one stays in charge.
            if (sequenceContainer.running)
            {
                Debug.LogWarning("Sequence has been running: [name: {0}]".Sprintf(sequenceContainer.name));
                yield break;
            }

            // Nothing starts while the game is paused with a time scale of zero.
            while (Time.timeScale == 0)
            {
                yield return null;
            }

            // A container with no steps takes the else branch and ends at once.
            if (0 < sequenceContainer.delegateCount)
            {
                sequenceContainer.running = true;
                sequenceContainer.status = SequenceContainer.Status.Started;
                // GetSequenceDelegateList returns an array copy of the invocation list, so steps
                // added or removed while this pass runs only affect the next pass.
                foreach (SequenceContainer.SequenceDelegate callback in sequenceContainer.GetSequenceDelegateList())
                {
                    // Checked before each step, so a Stop takes effect before the next step begins
                    // rather than partway through one.
                    if (StopSequenceContainerIfNeeded(sequenceContainer))
                    {
                        yield break;
                    }
                    
                    // Runs the step; its return value decides the timed wait below.
                    var waitDuration = callback();
                    if (0 <= waitDuration)
                    {
                        // Example: a step returns 1.5 while timeSinceLevelLoad is 10.0, so the
                        // runner yields until it reaches 11.5. A return of 0 sets the target to
                        // the current time, which is already reached, so no frame passes unless
                        // the game is paused.
                        var waitTime = Time.timeSinceLevelLoad + waitDuration;
                        // The stop check runs on every frame of the wait, so a Stop during a long
                        // Wait ends the run within one frame.
                        while (Time.timeScale == 0 || Time.timeSinceLevelLoad < waitTime)
                        {
                            if (StopSequenceContainerIfNeeded(sequenceContainer))
                            {
                                yield break;
                            }
                            yield return null;
                        }
                    }

                    // Steps such as WaitForResult or a WithWait tween install this condition. It
                    // is polled once per frame until it returns true.
                    if (sequenceContainer.waitForResultDelegate != null)
                    {
                        while (Time.timeScale == 0 || !sequenceContainer.waitForResultDelegate())
                        {
                            if (StopSequenceContainerIfNeeded(sequenceContainer))
                            {
                                // Cleared on a stop as well as on success, so a kept container
                                // does not begin its next run with a stale condition.
                                sequenceContainer.waitForResultDelegate = null;
                                yield break;
                            }
                            yield return null;
                        }

                        // Cleared after use so the condition applies only to the step that set it.
                        sequenceContainer.waitForResultDelegate = null;
                    }

                    // Keys are gathered first and removed after the loop, because a Dictionary
                    // cannot be changed while it is being enumerated.
                    var removeKeyList = new List<string>();
                    foreach (var waitingForFinishPlay in sequenceContainer.waitingForFinishPlayMap)
                    {
                        // Only sources marked true are waited on. Every entry is then dropped
                        // whatever its value, so a mark covers just the step that set it.
                        if (waitingForFinishPlay.Value)
                        {
                            // Holds until ResourceLoader no longer reports the marked audio source
                            // as playing.
                            while (Time.timeScale == 0 || ResourceLoader.instance.IsPlaying(waitingForFinishPlay.Key))
                            {
                                yield return null;
                            }
                        }

                        removeKeyList.Add(waitingForFinishPlay.Key);
                    }

                    foreach (var key in removeKeyList)
                    {
                        sequenceContainer.waitingForFinishPlayMap.Remove(key);
                    }

                    // One more pause check, so that no step starts while the time scale is zero.
                    while (Time.timeScale == 0)
                    {
                        yield return null;
                    }
                }

                // A stop requested during the last step's waits is honoured here, before any loop
                // or cleanup logic runs.
                if (StopSequenceContainerIfNeeded(sequenceContainer))
                {
                    yield break;
                }
                
                // running is cleared before a loop restart so that the new coroutine gets past its
                // running guard.
                sequenceContainer.running = false;
                if (sequenceContainer.loop)
                {
                    // count -1 loops forever. Otherwise count drops by one each pass and looping
                    // ends when it reaches zero or below: count 3 ends after the third pass
                    // (3→2→1→0), while 1 and 0 both end after the first pass.
                    if (sequenceContainer.count != -1 && 0 >= --sequenceContainer.count)
                    {
                        sequenceContainer.loop = false; // ループのフラグを念のため下げておく
                    }
                    else
                    {
                        // Starts the next pass as a fresh coroutine. Unity runs it synchronously
                        // up to its first yield, so the next pass's first steps can execute before
                        // this coroutine goes on.
                        StartCoroutine(RunSequenceContainer(sequenceContainer));
                    }
                }

                // A looping container stays registered between passes. Otherwise the container is
                // cleared and removed unless keep was requested in Run.
                if (!sequenceContainer.loop && !sequenceContainer.keep)
                {
                    sequenceContainer.Clear();
                    sequenceMap.Remove(sequenceContainer.name);
                }
            }
            else
            {
                // With no steps the run ends straight away, following the same keep rule as a
                // stop.
                sequenceContainer.status = SequenceContainer.Status.Stopped;
                sequenceContainer.running = false;
                if (!sequenceContainer.keep)
                {
                    sequenceContainer.Clear();
                    sequenceMap.Remove(sequenceContainer.name);
                }
            }
        }


        /// <summary>
        /// Holds one named list of steps plus the state that the runner shares with those steps:
        /// the pending condition, the marked audio sources and the tweens that tween steps start.
        /// Every builder method returns this instance for chaining, and while skipForRun is set,
        /// none of them adds anything.
        /// </summary>
        public class SequenceContainer
        {
            /// <summary>
            /// Step signature the runner sees: it waits the returned seconds when the value is zero
            /// or more and ignores negative values.
            /// </summary>
            public delegate float SequenceDelegate();

            /// <summary>
            /// Condition the runner polls once per frame; true lets the sequence move on.
            /// </summary>
            public delegate bool WaitForResultDelegate();

            /// <summary>
            /// Component lookup for the obsolete WaitForFinishTween overloads. It is evaluated at
            /// poll time rather than when the step is added.
            /// </summary>
            public delegate Base GetComponentDelegate();

            /// <summary>
            /// Tween factories run inside a step, so tweens are created when the step is reached,
            /// not when it is added.
            /// </summary>
            private delegate Tweens.Base RunTweenDelegate();

            /// <summary>
            /// Lets one step start several tweens and have them all recorded together.
            /// </summary>
            private delegate Tweens.Base[] RunTweensDelegate();

            /// <summary>
            /// Run sets Waiting. The runner sets Started when it begins stepping and Stopped when
            /// it carries out a stop. Stop and StopImmediately set the two stopping states that the
            /// runner checks for.
            /// </summary>
            public enum Status
            {
                Waiting,
                Started,
                Stopping,
                StoppingImmediately,
                Stopped
            }

            private Status _status;
            private bool _loop;
            /// <summary>
            /// -1 means a looping container repeats without limit.
            /// </summary>
            private int _count = -1;
            private bool _keep;
            private bool _running;
            /// <summary>
            /// While true, every builder method returns without adding its step. InitOrLoad sets it
            /// and Run clears it.
            /// </summary>
            private bool _skipForRun;
            /// <summary>
            /// Condition installed by the current step and polled by the runner. The runner resets
            /// it to null once it passes or the run stops.
            /// </summary>
            private WaitForResultDelegate _waitForResultDelegate;
            /// <summary>
            /// Tweens started by tween steps, keyed first by the assembly they run on and then by
            /// tween ID. A later tween with the same ID on the same assembly replaces the earlier
            /// entry.
            /// </summary>
            private Dictionary<Base, Dictionary<string, Tweens.Base>> _tweenMapMap =
                new Dictionary<Base, Dictionary<string, Tweens.Base>>();
            private string _name = string.Empty;
            private Sequence _sequence;
            /// <summary>
            /// The steps themselves. A multicast delegate invokes its targets in the order they
            /// were added, which is the order of play.
            /// </summary>
            public event SequenceDelegate sequenceDelegate;
            /// <summary>
            /// Every step delegate added, kept so that Clear can unsubscribe them one by one.
            /// </summary>
            private List<SequenceDelegate> _cachedSequenceDelegate = new List<SequenceDelegate>();
            /// <summary>
            /// The step each callback given to Add was wrapped in, so Remove can take that step out.
            /// </summary>
            private Dictionary<SequenceCallbackDelegate, SequenceDelegate> _callbackSequenceDelegateMap = new Dictionary<SequenceCallbackDelegate, SequenceDelegate>();


            /// <summary>
            /// Starts in Waiting with an empty audio map; Init sets loop and count afterwards.
            /// </summary>
            public SequenceContainer(string name, Sequence sequence)
            {
                this.name = name;
                waitingForFinishPlayMap = new Dictionary<string, bool>();
                this.status = Status.Waiting;
                this.sequence = sequence;
            }

            public Status status
            {
                get { return _status; }
                set
                {
                    if (_status != value)
                    {
                        _status = value;
                    }
                }
            }

            public bool loop
            {
                get { return _loop; }
                set
                {
                    if (_loop != value)
                    {
                        _loop = value;
                    }
                }
            }

            public int count
            {
                get { return _count; }
                set
                {
                    if (_count != value)
                    {
                        _count = value;
                    }
                }
            }

            /// <summary>
            /// Set by Run. When true, a finished or stopped container stays registered with its
            /// steps, so it can be run again.
            /// </summary>
            public bool keep
            {
                get { return _keep; }
                set
                {
                    if (_keep != value)
                    {
                        _keep = value;
                    }
                }
            }

            /// <summary>
            /// True only while a runner coroutine is stepping through this container. The runner
            /// uses it to refuse a second concurrent run, and InitOrLoad reads it.
            /// </summary>
            public bool running
            {
                get { return _running; }
                set
                {
                    if (_running != value)
                    {
                        _running = value;
                    }
                }
            }

            /// <summary>
            /// Number of steps currently in the event, or 0 when none has been added or all were
            /// removed; the setter does nothing.
            /// </summary>
            public int delegateCount
            {
                get
                {
                    if (GetSequenceDelegateList() == null)
                    {
                        return 0;
                    }

                    return GetSequenceDelegateList().Length;
                }
                private set { }
            }

            public bool skipForRun
            {
                get { return _skipForRun; }
                set
                {
                    if (_skipForRun != value)
                    {
                        _skipForRun = value;
                    }
                }
            }

            public WaitForResultDelegate waitForResultDelegate
            {
                get { return _waitForResultDelegate; }
                set
                {
                    if (_waitForResultDelegate != value)
                    {
                        _waitForResultDelegate = value;
                    }
                }
            }


            /// <summary>
            /// Maps an audio source name to a wait flag. WaitForFinishPlay steps fill it and the
            /// runner empties it after each step.
            /// </summary>
            public Dictionary<string, bool> waitingForFinishPlayMap { get; set; }

            public Dictionary<Base, Dictionary<string, Tweens.Base>> tweenMapMap
            {
                get { return _tweenMapMap; }
                set
                {
                    if (_tweenMapMap != value)
                    {
                        _tweenMapMap = value;
                    }
                }
            }

            public List<SequenceDelegate> cachedSequenceDelegate
            {
                get { return _cachedSequenceDelegate; }
                set
                {
                    if (_cachedSequenceDelegate != value)
                    {
                        _cachedSequenceDelegate = value;
                    }
                }
            }

            public string name
            {
                get { return _name; }
                set
                {
                    if (_name != value)
                    {
                        _name = value;
                    }
                }
            }

            /// <summary>
            /// Owning component. Run starts the runner coroutine on it, and the parameterless
            /// WaitForFinishTween looks up a component on its GameObject.
            /// </summary>
            public Sequence sequence
            {
                get { return _sequence; }
                set
                {
                    if (_sequence != value)
                    {
                        _sequence = value;
                    }
                }
            }
            
            /// <summary>
            /// Wraps a plain callback as a step that returns -1, so the runner moves on at once
            /// after calling it. The wrapper is stored against the callback so Remove can find it
            /// later; adding the same callback twice keeps only the newer wrapper in that map.
            /// </summary>
            public SequenceContainer Add(SequenceCallbackDelegate callback)
            {
                if (!skipForRun)
                {
                    SequenceDelegate d = () =>
                    {
                        callback();
                        return -1;
                    };
                    
                    sequenceDelegate += d;
                    cachedSequenceDelegate.Add(d);
                    _callbackSequenceDelegateMap[callback] = d;
                }

                return this;
            }

            /// <summary>
            /// Uses the callback's own return value as the wait, so a step can choose its pause
            /// when it runs; a negative return skips the wait.
            /// </summary>
            public SequenceContainer AddWithWait(SequenceDelegate callback)
            {
                if (!skipForRun)
                {
                    sequenceDelegate += callback;
                    cachedSequenceDelegate.Add(callback);
                }

                return this;
            }

            /// <summary>
            /// The duration is captured now and returned when the step runs: Wait(2f) pauses for
            /// two seconds of level time, and Wait(-1f) does not pause.
            /// </summary>
            public SequenceContainer Wait(float duration)
            {
                if (!skipForRun)
                {
                    SequenceDelegate d = () =>
                    {
                        return duration;
                    };
                    
                    sequenceDelegate += d;
                    cachedSequenceDelegate.Add(d);
                }

                return this;
            }

            /// <summary>
            /// The null test runs when the step is reached, not when it is added. The step returns
            /// 0 if component then compares equal to null, and -1 otherwise.
            /// </summary>
            public SequenceContainer WaitForInstantiate(Base component)
            {
                if (!skipForRun)
                {
                    SequenceDelegate d = () =>
                    {
                        if (null == component)
                        {
                            return 0;
                        }
                        
                        return -1;
                    };
                    
                    sequenceDelegate += d;
                    cachedSequenceDelegate.Add(d);
                }

                return this;
            }
            
            /// <summary>
            /// The step itself finishes at once. It only installs callback, which the runner then
            /// polls after this step until it returns true.
            /// </summary>
            public SequenceContainer WaitForResult(WaitForResultDelegate callback)
            {
                if (!skipForRun)
                {
                    SequenceDelegate d = () =>
                    {
                        waitForResultDelegate = callback;
                        return -1;
                    };
                    
                    sequenceDelegate += d;
                    cachedSequenceDelegate.Add(d);
                }

                return this;
            }
            
            /// <summary>
            /// Single-tween form: wraps the factory's one result in an array and passes it to the
            /// array overload.
            /// </summary>
            private SequenceContainer AddTweenSequence(Base assembly, RunTweenDelegate runTweenDelegate, bool wait = false)
            {
                return AddTweenSequence(assembly, () => new [] { runTweenDelegate() }, wait);
            }
            
            /// <summary>
            /// Builds the step that starts tweens on assembly and records them in _tweenMapMap by
            /// ID. With wait set, it also installs a condition that is true only when none of its
            /// IDs maps to a tween that still compares unequal to null. The tweens are UnityEngine
            /// objects (Clear passes them to Destroy), so destroyed ones compare equal to null.
            /// </summary>
            private SequenceContainer AddTweenSequence(Base assembly, RunTweensDelegate runTweensDelegate, bool wait = false)
            {
                if (!skipForRun)
                {
                    SequenceDelegate d = () =>
                    {
                        // The inner map for an assembly is created the first time a tween step for
                        // that assembly runs.
                        if (!_tweenMapMap.ContainsKey(assembly))
                        {
                            _tweenMapMap[assembly] = new Dictionary<string, Tweens.Base>();
                        }

                        // IDs are copied into a local array, so the condition checks exactly this
                        // step's tweens and not others recorded later for the same assembly.
                        var tweenArray = runTweensDelegate();
                        var tweenIDs = new string[tweenArray.Length];
                        
                        for (var idx = 0; idx < tweenArray.Length; ++idx)
                        {
                            var tween = tweenArray[idx];
                            _tweenMapMap[assembly][tween.ID] = tween;
                            tweenIDs[idx] = tween.ID;
                        }
                        
                        if (wait)
                        {
                            // Set from inside the step, so the runner picks it up right after this
                            // step returns.
                            waitForResultDelegate = (() =>
                            {
                                var isDone = true;

                                foreach (var tweenID in tweenIDs)
                                {
                                    var tween = _tweenMapMap[assembly][tweenID];
                                    // One live tween is enough to keep the sequence waiting, so
                                    // the loop stops at the first one it finds.
                                    if (null != assembly
                                        && null != tween
                                        && _tweenMapMap.ContainsKey(assembly)
                                        && _tweenMapMap[assembly].ContainsKey(tween.ID)
                                        && null != _tweenMapMap[assembly][tween.ID])
                                    {
                                        isDone = false;
                                        break;
                                    }
                                }

                                return isDone;
                            });
                        }
                        
                        // The step asks for no timed wait; any waiting comes only from the
                        // condition above.
                        return -1;
                    };
                    
                    sequenceDelegate += d;
                    cachedSequenceDelegate.Add(d);
                }

                return this;
            }
            
            /// <summary>
            /// Starts a value tween through assembly.Tween when the step runs, without waiting for
            /// it. The arguments are captured now.
            /// </summary>
            public SequenceContainer Tween(
                Base assembly,
                float duration,
                Value.OnUpdateTweenValueDelegate callback,
                bool isReverse = false,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.Tween(duration, callback, isReverse, easeType, loopType));
            }
            
            /// <summary>
            /// Same tween, but the sequence holds until it finishes before the next step runs.
            /// </summary>
            public SequenceContainer TweenWithWait(
                Base assembly,
                float duration,
                Value.OnUpdateTweenValueDelegate callback,
                bool isReverse = false,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.Tween(duration, callback, isReverse, easeType, loopType), true);
            }
            
            /// <summary>
            /// The movement wrappers below all follow this pattern: the plain form starts the tween
            /// and moves on, and the WithWait form passes wait = true so the next step waits for
            /// it. Move defaults to easeInOutSine, and the other move forms default to easeOutSine.
            /// </summary>
            public SequenceContainer Move(
                Base assembly,
                Vector3 from,
                Vector3 to,
                float duration,
                EaseType easeType = EaseType.easeInOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.Move(from, to, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveWithWait(
                Base assembly,
                Vector3 from,
                Vector3 to,
                float duration,
                EaseType easeType = EaseType.easeInOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.Move(from, to, duration, easeType, loopType), true);
            }
            
            /// <summary>
            /// Position-target overloads take either x and y or a Vector3 and forward them
            /// unchanged to the assembly's MoveTo.
            /// </summary>
            public SequenceContainer MoveTo(
                Base assembly,
                float x,
                float y,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveTo(x, y, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveToWithWait(
                Base assembly,
                float x,
                float y,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveTo(x, y, duration, easeType, loopType), true);
            }
            
            public SequenceContainer MoveTo(
                Base assembly,
                Vector3 vector,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveTo(vector, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveToWithWait(
                Base assembly,
                Vector3 vector,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveTo(vector, duration, easeType, loopType), true);
            }
            
            
            /// <summary>
            /// Single-axis forms forward only the one coordinate, to MoveToX or MoveToY.
            /// </summary>
            public SequenceContainer MoveToX(
                Base assembly,
                float x,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveToX(x, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveToXWithWait(
                Base assembly,
                float x,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveToX(x, duration, easeType, loopType), true);
            }
            
            public SequenceContainer MoveToY(
                Base assembly,
                float y,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveToY(y, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveToYWithWait(
                Base assembly,
                float y,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveToY(y, duration, easeType, loopType), true);
            }
            
            /// <summary>
            /// The By forms forward deltas rather than targets, to MoveBy, MoveByX or MoveByY.
            /// </summary>
            public SequenceContainer MoveBy(
                Base assembly,
                float deltaX,
                float deltaY,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveBy(deltaX, deltaY, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveByWithWait(
                Base assembly,
                float deltaX,
                float deltaY,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveBy(deltaX, deltaY, duration, easeType, loopType), true);
            }
            
            public SequenceContainer MoveBy(
                Base assembly,
                Vector3 deltaVector,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveBy(deltaVector, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveByWithWait(
                Base assembly,
                Vector3 deltaVector,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveBy(deltaVector, duration, easeType, loopType), true);
            }
            
            
            public SequenceContainer MoveByX(
                Base assembly,
                float deltaX,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveByX(deltaX, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveByXWithWait(
                Base assembly,
                float deltaX,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveByX(deltaX, duration, easeType, loopType), true);
            }
            
            public SequenceContainer MoveByY(
                Base assembly,
                float deltaY,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveByY(deltaY, duration, easeType, loopType));
            }
            
            public SequenceContainer MoveByYWithWait(
                Base assembly,
                float deltaY,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.MoveByY(deltaY, duration, easeType, loopType), true);
            }
            
            
            /// <summary>
            /// Defaults to LoopType.loop, unlike the other wrappers, so the WithWait form moves on
            /// only once that tween's entry compares equal to null.
            /// </summary>
            public SequenceContainer CircleMove(
                Base assembly,
                float radius,
                float duration,
                bool isClockwise = true,
                LoopType loopType = LoopType.loop)
            {
                return AddTweenSequence(assembly, () => assembly.CircleMove(radius, duration, isClockwise, loopType));
            }
            
            public SequenceContainer CircleMoveWithWait(
                Base assembly,
                float radius,
                float duration,
                bool isClockwise = true,
                LoopType loopType = LoopType.loop)
            {
                return AddTweenSequence(assembly, () => assembly.CircleMove(radius, duration, isClockwise, loopType), true);
            }
            
            /// <summary>
            /// Elliptical form with separate X and Y radii.
            /// </summary>
            public SequenceContainer CircleMove(
                Base assembly,
                float radiusX,
                float radiusY,
                float duration,
                bool isClockwise = true,
                LoopType loopType = LoopType.loop)
            {
                return AddTweenSequence(assembly, () => assembly.CircleMove(radiusX, radiusY, duration, isClockwise, loopType));
            }
            
            public SequenceContainer CircleMoveWithWait(
                Base assembly,
                float radiusX,
                float radiusY,
                float duration,
                bool isClockwise = true,
                LoopType loopType = LoopType.loop)
            {
                return AddTweenSequence(assembly, () => assembly.CircleMove(radiusX, radiusY, duration, isClockwise, loopType), true);
            }
            
            
            /// <summary>
            /// Scale wrappers default to linear easing; ScaleTo forwards target values and ScaleBy
            /// forwards ratios.
            /// </summary>
            public SequenceContainer ScaleTo(
                Base assembly,
                float x,
                float y,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleTo(x, y, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleToWithWait(
                Base assembly,
                float x,
                float y,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleTo(x, y, duration, easeType, loopType), true);
            }
            
            public SequenceContainer ScaleTo(
                Base assembly,
                Vector3 vector,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleTo(vector, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleToWithWait(
                Base assembly,
                Vector3 vector,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleTo(vector, duration, easeType, loopType), true);
            }
            
            
            public SequenceContainer ScaleToX(
                Base assembly,
                float x,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleToX(x, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleToXWithWait(
                Base assembly,
                float x,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleToX(x, duration, easeType, loopType), true);
            }
            
            
            public SequenceContainer ScaleToY(
                Base assembly,
                float y,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleToY(y, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleToYWithWait(
                Base assembly,
                float y,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleToY(y, duration, easeType, loopType), true);
            }
            
            
            public SequenceContainer ScaleBy(
                Base assembly,
                float ratioX,
                float ratioY,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleBy(ratioX, ratioY, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleByWithWait(
                Base assembly,
                float ratioX,
                float ratioY,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleBy(ratioX, ratioY, duration, easeType, loopType), true);
            }
            
            public SequenceContainer ScaleBy(
                Base assembly,
                Vector3 ratio,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleBy(ratio, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleByWithWait(
                Base assembly,
                Vector3 ratio,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleBy(ratio, duration, easeType, loopType), true);
            }
            
            
            public SequenceContainer ScaleByX(
                Base assembly,
                float ratio,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleByX(ratio, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleByXWithWait(
                Base assembly,
                float ratio,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleByX(ratio, duration, easeType, loopType), true);
            }
            
            public SequenceContainer ScaleByY(
                Base assembly,
                float ratio,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleByY(ratio, duration, easeType, loopType));
            }
            
            public SequenceContainer ScaleByYWithWait(
                Base assembly,
                float ratio,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ScaleByY(ratio, duration, easeType, loopType), true);
            }
            
            
            /// <summary>
            /// Each rotate wrapper covers a single axis. RotateTo forwards a target angle and
            /// RotateBy a delta angle, with linear easing by default.
            /// </summary>
            public SequenceContainer RotateToX(
                Base assembly,
                float angle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateToX(angle, duration, easeType, loopType));
            }
            
            public SequenceContainer RotateToXWithWait(
                Base assembly,
                float angle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateToX(angle, duration, easeType, loopType), true);
            }
            
            public SequenceContainer RotateToY(
                Base assembly,
                float angle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateToY(angle, duration, easeType, loopType));
            }
            
            public SequenceContainer RotateToYWithWait(
                Base assembly,
                float angle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateToY(angle, duration, easeType, loopType), true);
            }
            
            public SequenceContainer RotateToZ(
                Base assembly,
                float angle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateToZ(angle, duration, easeType, loopType));
            }
            
            
            public SequenceContainer RotateToZWithWait(
                Base assembly,
                float angle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateToZ(angle, duration, easeType, loopType), true);
            }
            
            
            public SequenceContainer RotateByX(
                Base assembly,
                float deltaAngle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateByX(deltaAngle, duration, easeType, loopType));
            }
            
            public SequenceContainer RotateByXWithWait(
                Base assembly,
                float deltaAngle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateByX(deltaAngle, duration, easeType, loopType), true);
            }
            
            public SequenceContainer RotateByY(
                Base assembly,
                float deltaAngle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateByY(deltaAngle, duration, easeType, loopType));
            }
            
            public SequenceContainer RotateByYWithWait(
                Base assembly,
                float deltaAngle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateByY(deltaAngle, duration, easeType, loopType), true);
            }
            
            public SequenceContainer RotateByZ(
                Base assembly,
                float deltaAngle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateByZ(deltaAngle, duration, easeType, loopType));
            }
            
            public SequenceContainer RotateByZWithWait(
                Base assembly,
                float deltaAngle,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.RotateByZ(deltaAngle, duration, easeType, loopType), true);
            }
            
            
            /// <summary>
            /// Alpha and fade wrappers require a Rect assembly, which the call below passes on as a
            /// Base so the tween can be recorded.
            /// </summary>
            public SequenceContainer AlphaTo(
                Assemblies.Core.Rect assembly,
                float alpha,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.AlphaTo(alpha, duration, easeType, loopType));
            }
            
            public SequenceContainer AlphaToWithWait(
                Assemblies.Core.Rect assembly,
                float alpha,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.AlphaTo(alpha, duration, easeType, loopType), true);
            }
            
            
            /// <summary>
            /// Takes no target value; the Rect's FadeIn decides where the fade ends.
            /// </summary>
            public SequenceContainer FadeIn(
                Assemblies.Core.Rect assembly,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.FadeIn(duration, easeType, loopType));
            }
            
            public SequenceContainer FadeInWithWait(
                Assemblies.Core.Rect assembly,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.FadeIn(duration, easeType, loopType), true);
            }
            
            
            public SequenceContainer FadeOut(
                Assemblies.Core.Rect assembly,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.FadeOut(duration, easeType, loopType));
            }
            
            public SequenceContainer FadeOutWithWait(
                Assemblies.Core.Rect assembly,
                float duration,
                EaseType easeType = EaseType.linear,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.FadeOut(duration, easeType, loopType), true);
            }
            
            
            
            /// <summary>
            /// Needs a Graphic assembly and both a start and an end colour; easing defaults to
            /// easeOutSine.
            /// </summary>
            public SequenceContainer ColorTo(
                Assemblies.Core.Graphic assembly,
                Color from,
                Color to,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ColorTo(from, to, duration, easeType, loopType));
            }
            
            public SequenceContainer ColorToWithWait(
                Assemblies.Core.Graphic assembly,
                Color from,
                Color to,
                float duration,
                EaseType easeType = EaseType.easeOutSine,
                LoopType loopType = LoopType.none)
            {
                return AddTweenSequence(assembly, () => assembly.ColorTo(from, to, duration, easeType, loopType), true);
            }
            
            
            /// <summary>
            /// Step that waits for every tween recorded so far in this container, across all
            /// assemblies and not just the last step's. The condition is true once each recorded
            /// entry compares equal to null; with nothing recorded, it is true on the first poll.
            /// </summary>
            public SequenceContainer WaitForFinishTweenAll()
            {
                if (!skipForRun)
                {
                    SequenceDelegate callback = () =>
                    {
                        waitForResultDelegate = () =>
                        {
                            foreach (var tweenMap in tweenMapMap)
                            {
                                foreach (var tween in tweenMap.Value)
                                {
                                    if (null != tween.Value)
                                    {
                                        return false;
                                    }
                                }
                            }
                            
                            return true;
                        };
                        return -1f;
                    };
                    
                    sequenceDelegate += callback;
                    cachedSequenceDelegate.Add(callback);
                }

                return this;
            }


            /// <summary>
            /// Marked obsolete with a warning only; the false argument keeps callers compiling.
            /// This overload looks up a Base on the Sequence's own GameObject each time the
            /// condition is polled.
            /// </summary>
            [Obsolete("WaitForFinishTween is instability", false)]
            public SequenceContainer WaitForFinishTween()
            {
                WaitForFinishTween(() => sequence.GetComponent<Base>());
                return this;
            }

            /// <summary>
            /// Searches the scene with FindObjectOfType on each poll.
            /// </summary>
            [Obsolete("WaitForFinishTween is instability", false)]
            public SequenceContainer WaitForFinishTween<T>() where T : Base
            {
                WaitForFinishTween(() => Object.FindObjectOfType<T>());
                return this;
            }

            /// <summary>
            /// Wraps a component that the caller already holds.
            /// </summary>
            [Obsolete("WaitForFinishTween is instability", false)]
            public SequenceContainer WaitForFinishTween(Base component)
            {
                WaitForFinishTween(() => component);
                return this;
            }

            /// <summary>
            /// Adds two steps. The first installs a condition that holds the sequence until the
            /// getter returns something unequal to null. The second installs a condition that is
            /// already true, so it passes on the first poll. Both steps return 0, which adds no
            /// timed wait unless the game is paused.
            /// </summary>
            [Obsolete("WaitForFinishTween is instability", false)]
            public SequenceContainer WaitForFinishTween(GetComponentDelegate getComponentCallback)
            {
                if (!skipForRun)
                {
                    WaitForResultDelegate callback1 = () =>
                    {
                        if (null == getComponentCallback())
                        {
                            return false;
                        }

                        return true;
                    };

                    SequenceDelegate callback2 = () =>
                    {
                        waitForResultDelegate = callback1;
                        return 0;
                    };

                    sequenceDelegate += callback2;
                    cachedSequenceDelegate.Add(callback2);

                    WaitForResultDelegate callback3 = () => true;

                    SequenceDelegate callback4 = () =>
                    {
                        waitForResultDelegate = callback3;
                        return 0;
                    };

                    sequenceDelegate += callback4;
                    cachedSequenceDelegate.Add(callback4);
                }

                return this;
            }


            /// <summary>
            /// Adds a step that calls ResourceLoader.instance.Play when it is reached. With a
            /// buffer it also adds a WaitForFinishPlay step and a Wait step: for PlaySE("x", 0.5f)
            /// the runner plays the clip, waits until the SE source stops playing, then waits a
            /// further 0.5 seconds. Without a buffer the sequence moves on at once.
            /// </summary>
            public SequenceContainer Play(string audioItemName, string audioSourceName, float? buffer = null,
                bool loop = false)
            {
                if (!skipForRun)
                {
                    Add(() =>
                    {
                        // The two flag arguments always receive opposite values, derived from
                        // loop.
                        ResourceLoader.instance.Play(audioItemName, audioSourceName, !loop, loop);
                    });

                    if (buffer != null)
                    {
                        WaitForFinishPlay(audioSourceName);
                        Wait((float) buffer);
                    }
                }

                return this;
            }

            /// <summary>
            /// Plays on the source named BGM and loops by default, unlike the SE and Voice forms.
            /// </summary>
            public SequenceContainer PlayBGM(string audioClipName, float? buffer = null, bool loop = true)
            {
                return Play(audioClipName, "BGM", buffer, loop);
            }

            public SequenceContainer PlaySE(string audioClipName, float? buffer = null, bool loop = false)
            {
                return Play(audioClipName, "SE", buffer, loop);
            }

            public SequenceContainer PlayVoice(string audioClipName, float? buffer = null, bool loop = false)
            {
                return Play(audioClipName, "Voice", buffer, loop);
            }

            /// <summary>
            /// Same as Play; the caller names the source.
            /// </summary>
            public SequenceContainer PlayCustom(string audioClipName, string audioSourceName, float? buffer = null,
                bool loop = false)
            {
                return Play(audioClipName, audioSourceName, buffer, loop);
            }

            /// <summary>
            /// The step only marks the source. The runner does the waiting right after this step,
            /// holding while the source is still playing, and then drops the mark.
            /// </summary>
            public SequenceContainer WaitForFinishPlay(string audioSourceName)
            {
                if (!skipForRun)
                {
                    SequenceDelegate callback = () =>
                    {
                        waitingForFinishPlayMap[audioSourceName] = true;
                        return 0;
                    };

                    sequenceDelegate += callback;
                    cachedSequenceDelegate.Add(callback);
                }

                return this;
            }

            public SequenceContainer WaitForFinishPlayBGM()
            {
                return WaitForFinishPlay("BGM");
            }

            public SequenceContainer WaitForFinishPlaySE()
            {
                return WaitForFinishPlay("SE");
            }

            public SequenceContainer WaitForFinishPlayVoice()
            {
                return WaitForFinishPlay("Voice");
            }


            /// <summary>
            /// Runs with keep set to false, so the container is cleared and unregistered when the
            /// run ends.
            /// </summary>
            public SequenceContainer Run()
            {
                return Run(false);
            }

            /// <summary>
            /// Clears skipForRun so later builder calls add steps again, resets the status and
            /// starts the runner on the owning component. Unity runs the coroutine up to its first
            /// yield before StartCoroutine returns, so when the game is not paused, leading steps
            /// that need no wait execute inside this call.
            /// </summary>
            public SequenceContainer Run(bool keep)
            {
                skipForRun = false;
                status = Status.Waiting;
                this.keep = keep;
                sequence.StartCoroutine(sequence.RunSequenceContainer(this));
                return this;
            }

            /// <summary>
            /// Only records the request. The runner ends at its next check, which comes before the
            /// next step or on the next frame of a wait. Tweens that have already started carry on.
            /// </summary>
            public SequenceContainer Stop()
            {
                status = Status.Stopping;
                return this;
            }

            /// <summary>
            /// Also halts every recorded tween now. Entries that have become null are skipped.
            /// </summary>
            public SequenceContainer StopImmediately()
            {
                // Like Stop, the status makes the runner end at its next check. The tweens stay
                // recorded; only Clear, which a non-kept stop triggers, destroys them.
                status = Status.StoppingImmediately;
                foreach (var tweenMap in _tweenMapMap)
                {
                    foreach (var tween in tweenMap.Value)
                    {
                        if (null != tween.Value)
                            tween.Value.StopByID();
                    }
                }

                return this;
            }

            /// <summary>
            /// The format and arguments are captured now and formatted with Sprintf only when the
            /// step runs, so the message appears in step order.
            /// </summary>
            public SequenceContainer Log(string format, params object[] replacements)
            {
                if (!skipForRun)
                {
                    SequenceDelegate callback = () =>
                    {
                        Debug.Log(format.Sprintf(replacements));
                        return 0;
                    };

                    
                    sequenceDelegate += callback;
                    cachedSequenceDelegate.Add(callback);
                }

                return this;
            }


            /// <summary>
            /// Takes out the step that Add made for this callback; a callback never added changes
            /// nothing.
            /// </summary>
            public SequenceContainer Remove(SequenceCallbackDelegate callback)
            {
                SequenceDelegate d;
                // Ignored while skipForRun is set, like the builder methods. The first call lowers
                // delegateCount by one; a repeat call finds d already gone and changes nothing.
                if (!skipForRun && _callbackSequenceDelegateMap.TryGetValue(callback, out d))
                {
                    sequenceDelegate -= d;
                }

                return this;
            }

            /// <summary>
            /// Returns null rather than an empty array when there are no steps; delegateCount and
            /// the runner both handle that case.
            /// </summary>
            public Delegate[] GetSequenceDelegateList()
            {
                return sequenceDelegate?.GetInvocationList();
            }

            /// <summary>
            /// Stops and destroys every recorded tween, then removes every step, leaving the
            /// container empty. The per-assembly tween maps stay in place, and their references
            /// compare equal to null once Destroy takes effect at the end of the frame.
            /// </summary>
            public void Clear()
            {
                foreach (var tweenMap in tweenMapMap)
                {
                    foreach (var tween in tweenMap.Value)
                    {
                        if (null != tween.Value)
                        {
                            tween.Value.StopByID();
                            Destroy(tween.Value);
                        }
                    }
                }

                foreach (var d in cachedSequenceDelegate)
                {
                    sequenceDelegate -= d;
                }

                sequenceDelegate = null; // まさかとは思うが一応
                cachedSequenceDelegate.Clear();
                _callbackSequenceDelegateMap.Clear();
            }
        }
    }
}
