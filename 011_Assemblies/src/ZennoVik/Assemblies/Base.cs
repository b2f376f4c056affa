/*
 * Provides a MonoBehaviour base whose Start coroutine runs a fixed lifecycle: the BeforePrepare,
 * Prepare and AfterPrepare hooks, each followed by its registered bool delegates polled once per
 * frame until each returns true, then the Perform coroutine. Completion is coordinated through the
 * transform hierarchy. An object can register types or instance IDs it waits on for Perform or
 * Ready, and each Base reports its own completion to the Base on its parent object. That parent
 * strikes off matching entries and forwards the report further up. When a wait list empties, its
 * did-delegates run once, and for Perform the object marks itself performed and reports upward in
 * turn.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Utilities;

namespace ZennoVik.Assemblies
{
    public class Base : MonoBehaviour
    {
        /// <summary>
        /// Bit values (Perform = 1, Ready = 2) used as keys in both observe-target maps and to
        /// choose which completion step runs when a wait list empties.
        /// </summary>
        public enum ObserveMethod
        {
            Perform = (1 << 0),
            Ready = (1 << 1)
        }

        /// <summary>
        /// Tells Notify which wait lists to strike from: Type = 1, InstanceID = 2, Both = 3. For
        /// example, a report with Type alone gives (1 &amp; 2) = 0 in the instance-ID test, so the
        /// ID list is left untouched.
        /// </summary>
        public enum ObserveType
        {
            // TYPE & INSTANCE_ID
            Type = (1 << 0),
            InstanceID = (1 << 1),
            Both = (1 << 0 | 1 << 1)
        }

        /// <summary>
        /// Phase delegates: returning false makes Start yield one frame and call the same delegate
        /// again, so a delegate that never returns true halts the lifecycle at that point.
        /// </summary>
        public delegate bool OnPrepareDelegate();
        public delegate bool OnAfterPrepareDelegate();
        public delegate bool OnBeforePrepareDelegate();
        /// <summary>
        /// Completion callback; DidPerform and DidReady invoke the whole list and then replace it
        /// with an empty one, so each registered callback fires once.
        /// </summary>
        public delegate void DidObserveTriggerDelegate();

        private bool _prepared = false;
        private bool _performed = false;
        private bool _readied = false;
        private Sequence _sequence = null;
        private List<OnPrepareDelegate> _onPrepareDelegateList = new List<OnPrepareDelegate>();
        private List<OnBeforePrepareDelegate> _onBeforePrepareDelegateList = new List<OnBeforePrepareDelegate>();
        private List<OnAfterPrepareDelegate> _onAfterPrepareDelegateList = new List<OnAfterPrepareDelegate>();
        /// <summary>
        /// Pending Perform/Ready targets keyed by ObserveMethod. Notify compares against
        /// instance.GetType(), so an entry matches only that exact runtime type, not subclasses.
        /// </summary>
        private Dictionary<ObserveMethod, List<Type>> _observeTargetListMapByType = new Dictionary<ObserveMethod, List<Type>>();
        /// <summary>
        /// Pending targets by Unity instance ID. Entries added through the Base[] overloads land
        /// here too, so only reports whose ObserveType includes InstanceID clear them.
        /// </summary>
        private Dictionary<ObserveMethod, List<int>> _observeTargetListMapByInstanceId = new Dictionary<ObserveMethod, List<int>>();
        private List<DidObserveTriggerDelegate> _didPerformDelegateList = new List<DidObserveTriggerDelegate>();
        private List<DidObserveTriggerDelegate> _didReadyDelegateList = new List<DidObserveTriggerDelegate>();

        public bool prepared
        {
            get
            {
                return _prepared;
            }

            set
            {
                if (_prepared != value)
                {
                    _prepared = value;
                }
            }
        }

        public bool performed
        {
            get
            {
                return _performed;
            }

            set
            {
                if (_performed != value)
                {
                    _performed = value;
                }
            }
        }

        public bool readied
        {
            get
            {
                return _readied;
            }

            set
            {
                if (_readied != value)
                {
                    _readied = value;
                }
            }
        }

        /// <summary>
        /// The getter finds or adds a Sequence component through the AddComponentOnce extension on
        /// first access and caches it; the private setter ignores assignments.
        /// </summary>
        public Sequence sequence
        {
            get
            {
                if (null == _sequence)
                {
                    _sequence = gameObject.AddComponentOnce<Sequence>();
                }
                return _sequence;
            }
            private set { }
        }

        public List<OnPrepareDelegate> onPrepareDelegateList
        {
            get
            {
                return _onPrepareDelegateList;
            }
            set
            {
                if (_onPrepareDelegateList != value)
                {
                    _onPrepareDelegateList = value;
                }
            }
        }

        public List<OnBeforePrepareDelegate> onBeforePrepareDelegateList
        {
            get
            {
                return _onBeforePrepareDelegateList;
            }
            set
            {
                if (_onBeforePrepareDelegateList != value)
                {
                    _onBeforePrepareDelegateList = value;
                }
            }
        }

        public List<OnAfterPrepareDelegate> onAfterPrepareDelegateList
        {
            get
            {
                return _onAfterPrepareDelegateList;
            }
            set
            {
                if (_onAfterPrepareDelegateList != value)
                {
                    _onAfterPrepareDelegateList = value;
                }
            }
        }

        public Dictionary<ObserveMethod, List<Type>> observeTargetListMapByType
        {
            get
            {
                return _observeTargetListMapByType;
            }
            set
            {
                if (_observeTargetListMapByType != value)
                {
                    _observeTargetListMapByType = value;
                }
            }
        }

        public Dictionary<ObserveMethod, List<int>> observeTargetListMapByInstanceId
        {
            get
            {
                return _observeTargetListMapByInstanceId;
            }
            set
            {
                if (_observeTargetListMapByInstanceId != value)
                {
                    _observeTargetListMapByInstanceId = value;
                }
            }
        }

        public List<DidObserveTriggerDelegate> didPerformDelegateList
        {
            get
            {
                return _didPerformDelegateList;
            }
            set
            {
                if (_didPerformDelegateList != value)
                {
                    _didPerformDelegateList = value;
                }
            }
        }

        public List<DidObserveTriggerDelegate> didReadyDelegateList
        {
            get
            {
                return _didReadyDelegateList;
            }
            set
            {
                if (_didReadyDelegateList != value)
                {
                    _didReadyDelegateList = value;
                }
            }
        }

        public virtual void Awake()
        {

        }

        /// <summary>
        /// Unity runs Start as a coroutine because it returns IEnumerator, so each yield below
        /// spreads the lifecycle across frames.
        /// </summary>
        public virtual IEnumerator Start()
        {
            // Ensures both maps hold lists for Perform and Ready before HasObserveTarget indexes
            // them at the end.
            InitializeObserveTarget();

            // Each hook runs before its delegate list is walked, so delegates a subclass adds
            // inside the hook are included. Adding to a list while its foreach is running would
            // make the List enumerator throw.
            BeforePrepare();
            foreach (OnBeforePrepareDelegate onBeforePrepareDelegate in onBeforePrepareDelegateList)
            {
                // Polls one delegate per frame until it returns true; later delegates wait, so
                // each list runs strictly in order.
                while (false == onBeforePrepareDelegate())
                {
                    yield return null;
                }
            }

            Prepare();
            foreach (OnPrepareDelegate onPrepareDelegate in onPrepareDelegateList)
            {
                while (false == onPrepareDelegate())
                {
                    yield return null;
                }
            }

            AfterPrepare();
            foreach (OnAfterPrepareDelegate onAfterPrepareDelegate in onAfterPrepareDelegateList)
            {
                while (false == onAfterPrepareDelegate())
                {
                    yield return null;
                }
            }

            yield return StartCoroutine(Perform());

            // Completes here only when nothing is awaited for Perform and completion has not
            // already happened. If targets are still pending, the Notify call that empties them
            // calls DidPerform instead. If they emptied during the earlier phases, performed is
            // already true and this call is skipped.
            if (false == performed && false == HasObserveTarget(ObserveMethod.Perform))
            {
                DidPerform();
            }
        }

        public virtual void BeforePrepare()
        {
        }

        public virtual void Prepare()
        {
        }

        public virtual void AfterPrepare()
        {
        }

        public virtual IEnumerator Perform()
        {
            yield break;
        }

        /// <summary>
        /// Marks this object readied and reports Ready: to the Base on the parent object by
        /// default, or straight into the given target's Notify, which keeps forwarding to its own
        /// parents. observeType chooses whether receivers match this report by type, by instance ID
        /// or by both.
        /// </summary>
        public virtual void Ready(Base target = null, ObserveType observeType = ObserveType.Both)
        {
            readied = true;

            if (null == target)
            {
                NotifyToParent(this, ObserveMethod.Ready, observeType);
            }
            else
            {
                target.Notify(this, ObserveMethod.Ready, observeType);
            }            
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnValidate()
        {
        }

        /// <summary>
        /// Handles a completion report from instance, which can be a descendant or any Base that
        /// names this object as its target. The report may arrive before this object's Start has
        /// run, so the maps are initialised first.
        /// </summary>
        protected virtual void Notify(Base instance, ObserveMethod observeMethod, ObserveType observeType)
        {
            InitializeObserveTarget();
            // Only an object still waiting on this method strikes entries, so an already-empty
            // list never triggers a second time.
            if (true == HasObserveTarget(observeMethod))
            {
                Type type = instance.GetType();
                if (0 < (observeType & ObserveType.Type) && true == observeTargetListMapByType[observeMethod].Contains(type))
                {
                    // Remove drops a single occurrence, so a type registered twice needs two
                    // reports before the list empties.
                    observeTargetListMapByType[observeMethod].Remove(type);
                }

                int instanceId = instance.GetInstanceID();
                if (0 < (observeType & ObserveType.InstanceID) && true == observeTargetListMapByInstanceId[observeMethod].Contains(instanceId))
                {
                    observeTargetListMapByInstanceId[observeMethod].Remove(instanceId);
                }

                // Fires the completion step only on the report that empties the last entry. For
                // example, when waiting on type A and ID 42, a report that matches only A leaves
                // ID 42 pending.
                if (false == HasObserveTarget(observeMethod))
                {
                    TriggerObserveMethod(observeMethod);
                }
            }

            // The report is always forwarded, whether or not it matched here, so each Base up an
            // unbroken chain of parents sees it.
            NotifyToParent(instance, observeMethod, observeType);
        }

        /// <summary>
        /// The Perform and Ready overloads only fix the ObserveMethod; the ObserveTo overloads
        /// below do the registration.
        /// </summary>
        protected virtual void ObserveToPerform<T>() where T : Base
        {
            this.ObserveTo<T>(ObserveMethod.Perform);
        }

        protected virtual void ObserveToPerform(params Type[] typeList)
        {
            ObserveTo(ObserveMethod.Perform, typeList);
        }

        protected virtual void ObserveToPerform(params Base[] instanceList)
        {
            ObserveTo(ObserveMethod.Perform, instanceList);
        }

        protected virtual void ObserveToPerform(params int[] instanceIdList)
        {
            ObserveTo(ObserveMethod.Perform, instanceIdList);
        }

        protected virtual void ObserveToReady<T>() where T : Base
        {
            this.ObserveTo<T>(ObserveMethod.Ready);
        }

        protected virtual void ObserveToReady(params Type[] typeList)
        {
            ObserveTo(ObserveMethod.Ready, typeList);
        }

        protected virtual void ObserveToReady(params Base[] instanceList)
        {
            ObserveTo(ObserveMethod.Ready, instanceList);
        }

        protected virtual void ObserveToReady(params int[] instanceIdList)
        {
            ObserveTo(ObserveMethod.Ready, instanceIdList);
        }

        protected virtual void ObserveTo<T>(ObserveMethod observerMethod) where T : Base
        {
            ObserveTo(observerMethod, new Type[] { typeof(T) });
        }

        /// <summary>
        /// Appends each type to the list for observerMethod, creating the map or the list when
        /// absent; duplicates are kept.
        /// </summary>
        protected virtual void ObserveTo(ObserveMethod observerMethod, params Type[] typeList)
        {
            foreach (Type type in typeList)
            {
                if (null == observeTargetListMapByType)
                {
                    observeTargetListMapByType = new Dictionary<ObserveMethod, List<Type>>();
                }

                if (false == observeTargetListMapByType.ContainsKey(observerMethod))
                {
                    observeTargetListMapByType[observerMethod] = new List<Type>();
                }

                observeTargetListMapByType[observerMethod].Add(type);
            }
        }

        /// <summary>
        /// Registers instances by instance ID, so they are matched through the ID list, never by
        /// type.
        /// </summary>
        protected virtual void ObserveTo(ObserveMethod observerMethod, params Base[] instanceList)
        {
            foreach (Base instance in instanceList)
            {
                ObserveTo(observerMethod, instance.GetInstanceID());
            }
        }

        protected virtual void ObserveTo(ObserveMethod observerMethod, params int[] instanceIdList)
        {
            foreach (int instanceId in instanceIdList)
            {
                if (null == observeTargetListMapByInstanceId)
                {
                    observeTargetListMapByInstanceId = new Dictionary<ObserveMethod, List<int>>();
                }

                if (false == observeTargetListMapByInstanceId.ContainsKey(observerMethod))
                {
                    observeTargetListMapByInstanceId[observerMethod] = new List<int>();
                }

                observeTargetListMapByInstanceId[observerMethod].Add(instanceId);
            }
        }

        /// <summary>
        /// Replaces a null map, a missing key or a null list for both methods with an empty one,
        /// which lets HasObserveTarget and Notify index the maps without key checks.
        /// </summary>
        private void InitializeObserveTarget()
        {
            if (null == observeTargetListMapByType)
            {
                observeTargetListMapByType = new Dictionary<ObserveMethod, List<Type>>();
            }

            if (null == observeTargetListMapByInstanceId)
            {
                observeTargetListMapByInstanceId = new Dictionary<ObserveMethod, List<int>>();
            }

            ObserveMethod[] observeMethodList = { ObserveMethod.Perform, ObserveMethod.Ready };
            foreach (ObserveMethod observeMethod in observeMethodList)
            {
                if (false == observeTargetListMapByType.ContainsKey(observeMethod) || null == observeTargetListMapByType[observeMethod])
                {
                    observeTargetListMapByType[observeMethod] = new List<Type>();
                }

                if (false == observeTargetListMapByInstanceId.ContainsKey(observeMethod) || null == observeTargetListMapByInstanceId[observeMethod])
                {
                    observeTargetListMapByInstanceId[observeMethod] = new List<int>();
                }
            }
        }

        /// <summary>
        /// True while either list for the method still has entries. Indexing a missing key throws,
        /// so InitializeObserveTarget must have run first.
        /// </summary>
        private bool HasObserveTarget(ObserveMethod observeMethod)
        {
            if (0 < observeTargetListMapByType[observeMethod].Count || 0 < observeTargetListMapByInstanceId[observeMethod].Count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Delivers the report only to the Base on the direct parent object. If that object has no
        /// Base, the report stops there, even when a higher ancestor has one.
        /// </summary>
        private void NotifyToParent(Base instance, ObserveMethod observeMethod, ObserveType observerType = ObserveType.Both)
        {
            if (null != transform.parent && null != transform.parent.gameObject && transform.parent.gameObject.HasComponent<Base>())
            {
                transform.parent.gameObject.GetComponent<Base>().Notify(instance, observeMethod, observerType);
            }
        }

        private void TriggerObserveMethod(ObserveMethod observeMethod)
        {
            switch (observeMethod)
            {
                case ObserveMethod.Perform:
                    DidPerform();
                    break;
                case ObserveMethod.Ready:
                    DidReady();
                    break;
            }
        }

        /// <summary>
        /// Runs and then discards the perform callbacks, marks the object performed, and reports
        /// Perform to the parent with ObserveType.Both.
        /// </summary>
        private void DidPerform()
        {
            if (null != didPerformDelegateList && 0 < didPerformDelegateList.Count)
            {
                foreach (DidObserveTriggerDelegate didPerformDelegate in didPerformDelegateList)
                {
                    didPerformDelegate();
                }
                didPerformDelegateList = new List<DidObserveTriggerDelegate>();
            }

            performed = true;

            NotifyToParent(this, ObserveMethod.Perform);
        }

        /// <summary>
        /// Runs and discards the ready callbacks. Unlike DidPerform, it sets no flag and reports
        /// nothing upward; only an explicit Ready call does that.
        /// </summary>
        private void DidReady()
        {
            if (null != didReadyDelegateList && 0 < didReadyDelegateList.Count)
            {
                foreach (DidObserveTriggerDelegate didReadyDelegate in didReadyDelegateList)
                {
                    didReadyDelegate();
                }
                didReadyDelegateList = new List<DidObserveTriggerDelegate>();
            }
        }
    }
}
