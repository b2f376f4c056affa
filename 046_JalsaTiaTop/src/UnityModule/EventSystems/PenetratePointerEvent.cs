/*
 * Lets a UI object pass chosen pointer and drag events on to the object beneath it. The serialized
 * mask seeds a reactive EventType in Awake, and Start subscribes to it, so each value it takes
 * calls RegisterEvent. RegisterEvent drops the earlier subscriptions and, for each set flag,
 * subscribes to this object's UniRx trigger stream. Each event goes to GetNextEventSystemHandler,
 * which raycasts at the event position and picks the first handler of the matching interface lying
 * behind this object; that handler then receives the same PointerEventData.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule.EnumUtility;

namespace UnityModule.EventSystems
{
    /// <summary>
    /// UGUIの貫通イベントコンポーネント
    /// 貫通を有効にしたいイベントを設定することで、UGUIの下にあるイベントを取得し、実行・監視することが可能.
    /// </summary>
    public class PenetratePointerEvent : UIBehaviour
    {
        /// <summary>
        /// Each member is one bit, so a mask combines them: PointerDown | PointerClick is 0x11,
        /// which RegisterEvent splits back into those two subscriptions.
        /// </summary>
        [Flags]
        public enum EventType
        {
            PointerDown = 0x1 << 0,
            PointerUp = 0x1 << 1,
            PointerEnter = 0x1 << 2,
            PointerExit = 0x1 << 3,
            PointerClick = 0x1 << 4,
            BeginDrag = 0x1 << 5,
            EndDrag = 0x1 << 6,
            Drag = 0x1 << 7
        }

        /// <summary>
        /// Inspector value, read only once in Awake to seed PenetrationEventType, so editing this
        /// field later does not change what is forwarded.
        /// </summary>
        [EnumFlags]
        [SerializeField]
        private EventType penetrationEventType;

        /// <summary>
        /// Set its Value after Start to change which events pass through; each new distinct value
        /// re-runs RegisterEvent.
        /// </summary>
        public ReactiveProperty<EventType> PenetrationEventType { get; set; }

        /// <summary>
        /// One live subscription per forwarded event type, kept so the next RegisterEvent can
        /// dispose it.
        /// </summary>
        private Dictionary<EventType, IDisposable> StreamedEventMap { get; set; }

        protected override void Awake()
        {
            base.Awake();
            // Built in Awake so the property exists before Start subscribes to this instance.
            this.PenetrationEventType = new ReactiveProperty<EventType>(this.penetrationEventType);
        }

        protected override void Start()
        {
            base.Start();
            // A UniRx ReactiveProperty emits its current value on subscribe, so RegisterEvent runs
            // once here and again on every change.
            this.PenetrationEventType.Subscribe(_ => this.RegisterEvent());
        }

        /// <summary>
        /// 貫通させたいイベントの登録を行う.
        /// 他のGameObjectにRaycastし、見つかったGameObjectのイベントを購読する.
        /// </summary>
        private void RegisterEvent()
        {
            // Created lazily on the first RegisterEvent call.
            if (this.StreamedEventMap == null)
            {
                this.StreamedEventMap = new Dictionary<EventType, IDisposable>();
            }

            // Disposes every earlier subscription so a new mask replaces the forwarding instead of
            // adding to it; the entries stay in the map and are overwritten below for the types
            // still set.
            foreach (var penetrationEvent in this.StreamedEventMap)
            {
                if (penetrationEvent.Value != null)
                {
                    penetrationEvent.Value.Dispose();
                }
            }

            // Enum.GetValues yields each single-bit member once, so every type is tested against
            // the mask on its own.
            var enumValues = Enum.GetValues(typeof(EventType));
            foreach (EventType enumValue in enumValues)
            {
                var streamDisposable = (IDisposable)null;

                // アタッチされたEventTypeかどうかを判別
                if ((this.PenetrationEventType.Value & enumValue) == 0)
                {
                    // Bit not set: no subscription for this type, and any earlier one was already
                    // disposed above.
                    continue;
                }

                switch (enumValue)
                {
                    case EventType.PointerDown:
                        // Every case follows one pattern: the trigger stream on this object,
                        // mapped to the handler found behind it, filtered to events where one was
                        // found, then the same event data passed to that handler's method.
                        streamDisposable = this.OnPointerDownAsObservable()
                            .Select(this.GetNextEventSystemHandler<IPointerDownHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnPointerDown(x.Item2));
                        break;
                    case EventType.PointerUp:
                        streamDisposable = this.OnPointerUpAsObservable()
                            .Select(this.GetNextEventSystemHandler<IPointerUpHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnPointerUp(x.Item2));
                        break;
                    case EventType.PointerEnter:
                        streamDisposable = this.OnPointerEnterAsObservable()
                            .Select(this.GetNextEventSystemHandler<IPointerEnterHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnPointerEnter(x.Item2));
                        break;
                    case EventType.PointerExit:
                        streamDisposable = this.OnPointerExitAsObservable()
                            .Select(this.GetNextEventSystemHandler<IPointerExitHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnPointerExit(x.Item2));
                        break;
                    case EventType.PointerClick:
                        streamDisposable = this.OnPointerClickAsObservable()
                            .Select(this.GetNextEventSystemHandler<IPointerClickHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnPointerClick(x.Item2));
                        break;
                    case EventType.BeginDrag:
                        streamDisposable = this.OnBeginDragAsObservable()
                            .Select(this.GetNextEventSystemHandler<IBeginDragHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnBeginDrag(x.Item2));
                        break;
                    case EventType.EndDrag:
                        streamDisposable = this.OnEndDragAsObservable()
                            .Select(this.GetNextEventSystemHandler<IEndDragHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnEndDrag(x.Item2));
                        break;
                    case EventType.Drag:
                        streamDisposable = this.OnDragAsObservable()
                            .Select(this.GetNextEventSystemHandler<IDragHandler>)
                            .Where(x => x.Item1 != null)
                            .Subscribe(x => x.Item1.OnDrag(x.Item2));
                        break;
                    default:
                        break;
                }

                if (streamDisposable != null)
                {
                    // Indexer assignment overwrites the entry left from the previous call, where
                    // Add would throw on the duplicate key.
                    this.StreamedEventMap[enumValue] = streamDisposable;
                }
            }
        }

        /// <summary>
        /// 次に反応をさせるオブジェクトのイベントハンドラを探す
        /// </summary>
        /// <param name="pointerEventData">PointerEventData.</param>
        /// <typeparam name="T">アタッチイベントのタイプ.</typeparam>
        private Tuple<T, PointerEventData> GetNextEventSystemHandler<T>(PointerEventData pointerEventData) where T : IEventSystemHandler
        {
            // EventSystem.RaycastAll fills the list sorted front-most first, so the loop walks
            // from the top of the UI downward.
            var raycastResults = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerEventData, raycastResults);

            var thisObjectFound = false;
            var nextObject = (GameObject)null;
            var nextHandler = default(T);

            foreach (var raycastResult in raycastResults)
            {
                // Objects without a T handler are ignored both before and after this one; this
                // object itself passes, since the UniRx trigger subscribed in RegisterEvent
                // implements T on it.
                if (raycastResult.gameObject == null ||
                    raycastResult.gameObject.GetComponent<T>() == null)
                {
                    continue;
                }

                // 処理当たるGaemObjectを見つける前にPenentratePoniterEventが見つかったかを

                if (raycastResult.gameObject.GetComponent<PenetratePointerEvent>() == this)
                {
                    // Marks that the walk has reached this object; only objects after it can be
                    // chosen.
                    thisObjectFound = true;
                    continue;
                }

                // Objects in front of this one are skipped even when they handle T.
                if (thisObjectFound == false)
                {
                    continue;
                }

                // First T handler behind this object. Example: results [Overlay with T, this,
                // Panel without T, Button with T] skip Overlay, mark this, skip Panel and pick
                // Button.
                nextObject = raycastResult.gameObject;
                break;
            }

            // With no match nextHandler stays default(T), which is null for the interface types
            // RegisterEvent passes, and the Where there drops the event.
            if (nextObject != null)
            {
                nextHandler = nextObject.GetComponent<T>();
            }

            // The event data is returned as received, so the chosen handler sees the original
            // position and pointer state.
            return new Tuple<T, PointerEventData>(nextHandler, pointerEventData);
        }
    }
}
