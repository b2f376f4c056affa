/*
 * Wraps a Unity RectTransform in a component that keeps layout, transparency, pointer hit-testing
 * and sorting-layer parenting in step with serialized settings. Prepare queues two steps on the
 * inherited delegate list. The first obtains the RectTransform. The second pushes raycast
 * registration, pivot, anchor, stretch, size and position onto it. After that, each property
 * setter reapplies only its own aspect, and only when the value actually changes. Pointer hits are
 * decided by IsRaycastLocationValid, which maps the screen point into local space and runs the
 * test chosen by the collider shape. Sorting runs as a coroutine that waits for a parent Rect,
 * moves this object under a Panel of the matching sorting layer when needed, and then reorders its
 * siblings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Logger;
using ZennoVik.Messaging;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Application = UnityEngine.Application;

namespace ZennoVik.Assemblies.Core
{
    public class Rect : Base, ICanvasRaycastFilter
    {
        /// <summary>
        /// Each member ORs one vertical flag with one horizontal flag from RelativePosition, and
        /// CalculateRelativePosition decodes the pair into normalized anchor coordinates.
        /// </summary>
        public enum Anchor : int
        {
            TopLeft = (int)RelativePosition.Top | (int)RelativePosition.Left,
            TopCenter = (int)RelativePosition.Top | (int)RelativePosition.Center,
            TopRight = (int)RelativePosition.Top | (int)RelativePosition.Right,

            MiddleLeft = (int)RelativePosition.Middle | (int)RelativePosition.Left,
            MiddleCenter = (int)RelativePosition.Middle | (int)RelativePosition.Center,
            MiddleRight = (int)RelativePosition.Middle | (int)RelativePosition.Right,

            BottomLeft = (int)RelativePosition.Bottom | (int)RelativePosition.Left,
            BottomCenter = (int)RelativePosition.Bottom | (int)RelativePosition.Center,
            BottomRight = (int)RelativePosition.Bottom | (int)RelativePosition.Right,
        }

        /// <summary>
        /// Uses the same bit values as Anchor, so both enums can be cast to int and decoded by the
        /// same CalculateRelativePosition call.
        /// </summary>
        public enum Pivot : int
        {
            TopLeft = (int)RelativePosition.Top | (int)RelativePosition.Left,
            TopCenter = (int)RelativePosition.Top | (int)RelativePosition.Center,
            TopRight = (int)RelativePosition.Top | (int)RelativePosition.Right,

            MiddleLeft = (int)RelativePosition.Middle | (int)RelativePosition.Left,
            MiddleCenter = (int)RelativePosition.Middle | (int)RelativePosition.Center,
            MiddleRight = (int)RelativePosition.Middle | (int)RelativePosition.Right,

            BottomLeft = (int)RelativePosition.Bottom | (int)RelativePosition.Left,
            BottomCenter = (int)RelativePosition.Bottom | (int)RelativePosition.Center,
            BottomRight = (int)RelativePosition.Bottom | (int)RelativePosition.Right,
        }

        /// <summary>
        /// Bits 0x01 to 0x04 hold the vertical position and bits 0x08 to 0x20 hold the horizontal
        /// position, so any Anchor or Pivot value has exactly one bit set in each group.
        /// </summary>
        [System.Flags]
        private enum RelativePosition
        {
            Top = 0x0001,
            Middle = 0x0002,
            Bottom = 0x0004,
            Left = 0x0008,
            Center = 0x0010,
            Right = 0x0020
        }

        /// <summary>
        /// ApplyStretch tests each bit separately, so Both (0x3) zeroes the offsets on both axes.
        /// </summary>
        public enum Stretch
        {
            None = 0x0000,
            Horizontal = 0x0001,
            Vertical = 0x0002,
            Both = 0x0001 | 0x0002
        }

        /// <summary>
        /// Selects which containment test IsRaycastLocationValid runs. Default tests the
        /// RectTransform's sizeDelta, Rectangle, Circle and Ellipse use colliderCenter and
        /// colliderSize, and Custom defers to IsContainsScreenPoint.
        /// </summary>
        public enum ColliderShape
        {
            Default,
            Rectangle,
            Circle,
            Ellipse,
            Custom,
        }

        public delegate void OnPointerEventDelegate(PointerEventData eventData);

        /// <summary>
        /// Each flag sits at the bit position given by its EventTriggerType value, so an
        /// EventTriggerType can be turned into its flag by a shift. Only the types listed in the
        /// map below are ever forwarded.
        /// </summary>
        [System.Flags]
        public enum PenetrateEventType
        {
            PointerEnter = 1 << (int)EventTriggerType.PointerEnter,
            PointerExit = 1 << (int)EventTriggerType.PointerExit,
            PointerDown = 1 << (int)EventTriggerType.PointerDown,
            PointerUp = 1 << (int)EventTriggerType.PointerUp,
            PointerClick = 1 << (int)EventTriggerType.PointerClick,
            Drag = 1 << (int)EventTriggerType.Drag,
            Drop = 1 << (int)EventTriggerType.Drop,
            Scroll = 1 << (int)EventTriggerType.Scroll,
            UpdateSelected = 1 << (int)EventTriggerType.UpdateSelected,
            Select = 1 << (int)EventTriggerType.Select,
            Deselect = 1 << (int)EventTriggerType.Deselect,
            Move = 1 << (int)EventTriggerType.Move,
            InitializePotentialDrag = 1 << (int)EventTriggerType.InitializePotentialDrag,
            BeginDrag = 1 << (int)EventTriggerType.BeginDrag,
            EndDrag = 1 << (int)EventTriggerType.EndDrag,
            Submit = 1 << (int)EventTriggerType.Submit,
            Cancel = 1 << (int)EventTriggerType.Cancel
        }

        /// <summary>
        /// Only PointerDown, PointerUp and Drag are listed, so these are the only event types that
        /// AddEventHandler can forward to a rect behind this one, whatever other penetrateEventType
        /// flags are set. RaycastToBack's switch handles the same three.
        /// </summary>
        protected static Dictionary<EventTriggerType, PenetrateEventType> _eventTriggerTypePenetrateEventTypeMap = new Dictionary<EventTriggerType, PenetrateEventType>
        {
            { EventTriggerType.PointerDown, PenetrateEventType.PointerDown },
            { EventTriggerType.PointerUp, PenetrateEventType.PointerUp },
            { EventTriggerType.Drag, PenetrateEventType.Drag},
        };

        /// <summary>
        /// Orders rects by ascending sortingOrder, breaking ties by current sibling index. Because
        /// sibling indices among siblings are distinct, two different children never compare equal,
        /// and the order is fully determined.
        /// </summary>
        private class RectOrderComparer : Comparer<Rect>
        {
            public RectOrderComparer()
            {

            }

            public override int Compare(Rect x, Rect y)
            {
                if (x.sortingOrder > y.sortingOrder)
                {
                    return 1;
                }
                if (x.sortingOrder < y.sortingOrder)
                {
                    return -1;
                }

                if (x.transform.GetSiblingIndex() > y.transform.GetSiblingIndex())
                {
                    return 1;
                }
                if (x.transform.GetSiblingIndex() < y.transform.GetSiblingIndex())
                {
                    return -1;
                }

                return 0;
            }
        }
        #region Members
        [SerializeField]
        private Vector2 _size = Vector2.zero;

        [SerializeField]
        private Anchor _anchor = Anchor.MiddleCenter;

        [SerializeField]
        private Pivot _pivot = Pivot.MiddleCenter;

        /// <summary>
        /// Not serialized; it is filled by the first Prepare step, and every Apply method skips its
        /// work while it is null.
        /// </summary>
        private RectTransform _rect;

        [SerializeField]
        private Stretch _stretch;

        [SerializeField]
        private bool _eventReceivable;

        [SerializeField]
        private ColliderShape _colliderShape;

        [SerializeField]
        private Vector2 _colliderCenter = Vector2.zero;

        [SerializeField]
        private Vector2 _colliderSize = Vector2.zero;

        /// <summary>
        /// Flags naming which handled pointer events are passed on to the next hit rect behind this
        /// one after this rect's own handlers run.
        /// </summary>
        [SerializeField]
        private PenetrateEventType _penetrateEventType;

        private EventTrigger _uEventTrigger;

        private CanvasGroup _uCanvasGroup;

        [SerializeField, Range(0, 1)]
        private float _alpha = 1f;

        /// <summary>
        /// One TriggerEvent per event type, so repeated AddEventHandler calls for the same type add
        /// listeners to a single EventTrigger entry instead of adding new entries.
        /// </summary>
        private Dictionary<EventTriggerType, EventTrigger.TriggerEvent> _triggerEventCache = new Dictionary<EventTriggerType, EventTrigger.TriggerEvent>();
        #endregion
        #region Properties
        public RectTransform rect
        {
            get
            {
                return this._rect;
            }
            // Only stores the reference and applies no layout; layout reaches a new RectTransform
            // through Prepare or through the other setters.
            set
            {
                if (this._rect != value)
                {
                    this._rect = value;
                }
            }
        }

        public Vector2 size
        {
            get
            {
                return this._size;
            }
            // Like the setters below it, this reapplies only when the value differs. Assigning the
            // same value again therefore never re-pushes it onto the RectTransform, even if the
            // RectTransform was changed in the meantime.
            set
            {
                if (this._size != value)
                {
                    this._size = value;
                    this.ApplySize();
                }
            }
        }

        public Anchor anchor
        {
            get
            {
                return this._anchor;
            }
            set
            {
                if (this._anchor != value)
                {
                    this._anchor = value;
                    this.ApplyAnchor();
                }
            }
        }

        public Pivot pivot
        {
            get
            {
                return this._pivot;
            }
            set
            {
                if (this._pivot != value)
                {
                    this._pivot = value;
                    this.ApplyPivot();
                }
            }
        }

        public Stretch stretch
        {
            get
            {
                return this._stretch;
            }
            set
            {
                if (this._stretch != value)
                {
                    this._stretch = value;
                    this.ApplyStretch();
                }
            }
        }

        public bool eventReceivable
        {
            get
            {
                return this._eventReceivable;
            }
            set
            {
                if (this._eventReceivable != value)
                {
                    this._eventReceivable = value;
                    this.ApplyRaycastee();
                }
            }
        }

        public ColliderShape colliderShape
        {
            get
            {
                return this._colliderShape;
            }
            // The collider fields are only read at hit-test time, so changing them needs no apply
            // step.
            set
            {
                if (this._colliderShape != value)
                {
                    this._colliderShape = value;
                }
            }
        }

        public Vector2 colliderCenter
        {
            get
            {
                return this._colliderCenter;
            }
            set
            {
                if (this._colliderCenter != value)
                {
                    this._colliderCenter = value;
                }
            }
        }

        public Vector2 colliderSize
        {
            get
            {
                return this._colliderSize;
            }
            set
            {
                if (this._colliderSize != value)
                {
                    this._colliderSize = value;
                }
            }
        }

        public PenetrateEventType penetrateEventType
        {
            get
            {
                return this._penetrateEventType;
            }
            set
            {
                if (this._penetrateEventType != value)
                {
                    this._penetrateEventType = value;
                }
            }
        }

        public EventTrigger uEventTrigger
        {
            get
            {
                return this._uEventTrigger;
            }
            set
            {
                if (this._uEventTrigger != value)
                {
                    this._uEventTrigger = value;
                }
            }
        }

        public CanvasGroup uCanvasGroup
        {
            get
            {
                return this._uCanvasGroup;
            }
            set
            {
                if (this._uCanvasGroup != value)
                {
                    this._uCanvasGroup = value;
                }
            }
        }
        
        public float alpha
        {
            get
            {
                return this._alpha;
            }
            set
            {
                if (this._alpha != value)
                {
                    this._alpha = value;
                    this.ApplyAlpha();
                }
            }
        }

        /// <summary>
        /// Starts the search at the parent, so a Panel on this object itself is skipped. A Panel on
        /// the parent counts, because GetComponentInParent includes the object it is called on.
        /// Returns null when there is no parent.
        /// </summary>
        public Panel closestPanel
        {
            get
            {
                if (null == this.gameObject.transform.parent)
                {
                    return null;
                }
                return this.gameObject.transform.parent.gameObject.GetComponentInParent<Panel>();
            }
        }

        /// <summary>
        /// Finds the nearest Rect strictly above this object, using the same parent-first search as
        /// closestPanel.
        /// </summary>
        public Rect closestRect
        {
            get
            {
                if (null == this.gameObject.transform.parent)
                {
                    return null;
                }
                return this.gameObject.transform.parent.gameObject.GetComponentInParent<Rect>();
            }
        }
        #endregion
        /// <summary>
        /// Each call ensures an EventTrigger exists, creates and registers the shared TriggerEvent
        /// for this type on first use, and then adds a listener. The listener casts the event data
        /// to PointerEventData, which yields null for other event data, calls the callback, and
        /// then may forward the event. For example, with penetrateEventType set to
        /// PointerDown|Drag, a PointerUp handler runs but is not forwarded.
        /// </summary>
        public void AddEventHandler(EventTriggerType eventTriggerType, OnPointerEventDelegate callback)
        {
            this.AddEventTrigger();

            if (!this._triggerEventCache.ContainsKey(eventTriggerType))
            {
                this._triggerEventCache[eventTriggerType] = new EventTrigger.TriggerEvent();
                this.uEventTrigger.triggers.Add(new EventTrigger.Entry { callback = this._triggerEventCache[eventTriggerType], eventID = eventTriggerType });
            }

            this._triggerEventCache[eventTriggerType].AddListener((BaseEventData eventData) =>
            {
                callback(eventData as PointerEventData);
                if (_eventTriggerTypePenetrateEventTypeMap.ContainsKey(eventTriggerType) &&
                    0 != (_eventTriggerTypePenetrateEventTypeMap[eventTriggerType] & this.penetrateEventType))
                {
                    RaycastToBack(eventTriggerType, eventData as PointerEventData);
                }
            });
        }

        /// <summary>
        /// Both steps are appended after the base class's own steps. The second step depends on the
        /// first having set rect.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();
            {
                this.onPrepareDelegateList.Add(() =>
                {
                    this.rect = this.gameObject.AddComponentOnce<RectTransform>();
                    return true;
                });
            }
            {
                // Returns false instead of applying anything while rect is still null. The order
                // matters: anchoredPosition is measured from the anchor to the pivot, so pivot and
                // anchor are set before the position is written last. Size comes after stretch so
                // that a non-zero size overrides the offsets that stretch has just set.
                this.onPrepareDelegateList.Add(() =>
                {
                    if (null == this.rect)
                    {
                        return false;
                    }
                    this.ApplyRaycastee();
                    this.ApplyPivot();
                    this.ApplyAnchor();
                    this.ApplyStretch();
                    this.ApplySize();
                    this.ApplyAnchoredPosition();
                    return true;
                });
            }
        }
        
        /// <summary>
        /// All sibling indices are read during the sort, before any SetSiblingIndex call moves a
        /// child. The sorted rects are then given indices 0, 1, 2 and so on, so child Rects end up
        /// in front of any children without a Rect.
        /// </summary>
        public virtual void SortChildren()
        {
            var childCount = this.transform.childCount;
            List<Rect> rectList = new List<Rect>();
            for (int index = 0; index < childCount; index++)
            {
                Transform child = this.transform.GetChild(index);
                if (child.gameObject.HasComponent<Rect>())
                {
                    rectList.Add(child.gameObject.GetComponent<Rect>());
                }
            }
            rectList.Sort(new RectOrderComparer());
            int rectSequence = 0;
            foreach (var rect in rectList)
            {
                rect.transform.SetSiblingIndex(rectSequence++);
            }
        }

        /// <summary>
        /// Returns false when events are off or when either world scale is below 0.001, because
        /// mapping a point into a space squashed almost flat is not meaningful. The screen point is
        /// turned into a world point at the camera depth of this rect's own position, then into
        /// local space at this rect's z. Any shape value outside the switch yields false.
        /// </summary>
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
		{
            if (!this.eventReceivable)
            {
                return false;
            }
            if (Mathf.Abs(this.transform.lossyScale.x) < 0.001f ||
                Mathf.Abs(this.transform.lossyScale.y) < 0.001f)
            {
                return false;
            }
            Vector3 screenPoint = eventCamera.WorldToScreenPoint(this.transform.position);
            Vector3 worldPoint = eventCamera.ScreenToWorldPoint(new Vector3(sp.x, sp.y, screenPoint.z));
            Vector3 localPoint = this.transform.InverseTransformPoint(new Vector3(worldPoint.x, worldPoint.y, this.transform.position.z));
            switch (this.colliderShape)
            {
                case ColliderShape.Default:
                    {
                        return this.IsContainsScreenPointInImage(localPoint, eventCamera);
                    }
                case ColliderShape.Rectangle:
                    {
                        return this.IsContainsScreenPointInRectangle(localPoint, eventCamera);
                    }
                case ColliderShape.Circle:
                    {
                        return this.IsContainsScreenPointInCircle(localPoint, eventCamera);
                    }
                case ColliderShape.Ellipse:
                    {
                        return this.IsContainsScreenPointInEllipse(localPoint, eventCamera);
                    }
                case ColliderShape.Custom:
                    {
                        return this.IsContainsScreenPoint(localPoint, eventCamera);
                    }
            }
            return false;
        }

        /// <summary>
        /// Adds this rect's depth to the depths of all Rect ancestors, recursively. For example,
        /// depth 1 under a parent of depth 2, whose own parent has depth 0 and no Rect above it,
        /// gives 3.
        /// </summary>
        public float CalculateAbsoluteDepth()
        {
            if (null != this.closestRect)
            {
                return this.depth + this.closestRect.CalculateAbsoluteDepth();
            }
            return this.depth;
        }

        /// <summary>
        /// localPoint is measured from the pivot, and adding sizeDelta times (pivot minus 0.5)
        /// shifts it to the rect's centre. For example, with width 100, pivot x 0 and centre 0,
        /// local x 30 gives |30 − 50| = 20 ≤ 50, which is inside. Local x from 0 to 100 is
        /// accepted.
        /// </summary>
        protected virtual bool IsContainsScreenPointInImage(Vector3 localPoint, Camera eventCamera)
        {
            if (Mathf.Abs(localPoint.x - this.colliderCenter.x + this.rect.sizeDelta.x * (this.rect.pivot.x - 0.5f)) <= this.rect.sizeDelta.x / 2f)
            {
                if (Mathf.Abs(localPoint.y - this.colliderCenter.y + this.rect.sizeDelta.y * (this.rect.pivot.y - 0.5f)) <= this.rect.sizeDelta.y / 2f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same centre-relative test as the image case, but using colliderSize in place of
        /// sizeDelta, so the hit area can differ from the drawn rect.
        /// </summary>
        protected virtual bool IsContainsScreenPointInRectangle(Vector3 localPoint, Camera eventCamera)
        {
            if (Mathf.Abs(localPoint.x - this.colliderCenter.x + this.colliderSize.x * (this.rect.pivot.x - 0.5f)) <= this.colliderSize.x / 2f)
            {
                if (Mathf.Abs(localPoint.y - this.colliderCenter.y + this.colliderSize.y * (this.rect.pivot.y - 0.5f)) <= this.colliderSize.y / 2f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// colliderSize.x is used as the radius, not the diameter. The pivot correction to the
        /// centre is scaled by this object's world scale divided by the root panel's local scale.
        /// </summary>
        protected virtual bool IsContainsScreenPointInCircle(Vector3 localPoint, Camera eventCamera)
        {
            if (Vector2.Distance(new Vector2(this.colliderCenter.x - this.colliderSize.x * (this.rect.pivot.x - 0.5f) * this.transform.lossyScale.x / Root.currentRoot.rootPanel.transform.localScale.x, this.colliderCenter.y - this.colliderSize.x * (this.rect.pivot.y - 0.5f) * this.transform.lossyScale.y / Root.currentRoot.rootPanel.transform.localScale.y), new Vector2(localPoint.x, localPoint.y)) <= this.colliderSize.x)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// a and b act as semi-axes, so the ellipse spans twice colliderSize in each direction. The
        /// centre gets the same scale-adjusted pivot correction as the circle.
        /// </summary>
        protected virtual bool IsContainsScreenPointInEllipse(Vector3 localPoint, Camera eventCamera)
        {
            float x1 = localPoint.x - (this.colliderCenter.x - this.colliderSize.x * (this.rect.pivot.x - 0.5f) * this.transform.lossyScale.x / Root.currentRoot.rootPanel.transform.localScale.x);
            float y1 = localPoint.y - (this.colliderCenter.y - this.colliderSize.y * (this.rect.pivot.y - 0.5f) * this.transform.lossyScale.y / Root.currentRoot.rootPanel.transform.localScale.y);
            float a = this.colliderSize.x;
            float b = this.colliderSize.y;
            // This is x²/a² + y²/b² <= 1 multiplied through by a²b², so a zero semi-axis does not
            // divide by zero. With a zero size, the shape shrinks to a segment or the centre point.
            if (Mathf.Abs(x1) <= Mathf.Abs(a) && Mathf.Abs(y1) <= Mathf.Abs(b) &&
                Mathf.Pow(x1, 2) * Mathf.Pow(b, 2) + Mathf.Pow(y1, 2) * Mathf.Pow(a, 2) <= Mathf.Pow(a, 2) * Mathf.Pow(b, 2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Receives the local point with its z dropped. The base version matches nothing, so the
        /// Custom shape only registers hits when a subclass overrides this method.
        /// </summary>
        protected virtual bool IsContainsScreenPoint(Vector2 sp, Camera eventCamera)
        {
            return false;
        }

        /// <summary>
        /// Moving a rect that takes events re-sorts the raycaster's list, which keeps hit order in
        /// step with the new position. Outside play mode it only applies the base position.
        /// </summary>
        protected internal override void ApplyPosition()
        {
            base.ApplyPosition();
            if (Application.isPlaying && eventReceivable)
            {
                Root.currentRoot.rectRaycaster.SortRaycastee();
            }
        }

        /// <summary>
        /// Does nothing outside play mode, so edit-time changes never register with the raycaster.
        /// In play mode it adds or removes this rect to match eventReceivable.
        /// </summary>
        protected internal virtual void ApplyRaycastee()
        {
            if (!Application.isPlaying)
                return;

            if (this.eventReceivable)
            {
                Root.currentRoot.rectRaycaster.AddRaycastee(this);
            }
            else
            {
                Root.currentRoot.rectRaycaster.RemoveRaycastee(this);
            }
        }

        /// <summary>
        /// Writes position as the anchoredPosition and keeps the local x and y, setting local z to
        /// the negative of depth. For example, depth 3 gives local z −3.
        /// </summary>
        protected internal virtual void ApplyAnchoredPosition()
        {
            if (null != this.rect)
            {
                this.rect.anchoredPosition = this.position;
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, - this.depth);
            }
        }

        /// <summary>
        /// A zero size is skipped so that a stretched or otherwise set sizeDelta is not overwritten
        /// by an unset value.
        /// </summary>
        protected internal virtual void ApplySize()
        {
            if (null != this.rect && Vector2.zero != size)
            {
                this.rect.sizeDelta = this.size;
            }
        }

        protected internal virtual void ApplyPivot()
        {
            if (null != this.rect)
            {
                this.rect.pivot = this.CalculateRelativePosition((int)this.pivot);
            }
        }

        /// <summary>
        /// Setting anchorMin and anchorMax to the same point fixes the anchor at a single spot; any
        /// stretching is expressed through offsets instead.
        /// </summary>
        protected internal virtual void ApplyAnchor()
        {
            if (null != this.rect)
            {
                this.rect.anchorMax = this.CalculateRelativePosition((int)this.anchor);
                this.rect.anchorMin = this.CalculateRelativePosition((int)this.anchor);
            }
        }

        /// <summary>
        /// offsetMax and offsetMin return copies of Vector2 structs, so the edited copies must be
        /// assigned back. A cleared Stretch bit leaves that axis's offsets as they were.
        /// </summary>
        protected internal virtual void ApplyStretch()
        {
            if (null != this.rect)
            {
                var offsetMax = this.rect.offsetMax;
                var offsetMin = this.rect.offsetMin;

                if (Stretch.Horizontal == (this.stretch & Stretch.Horizontal))
                {
                    offsetMax.x = 0f;
                    offsetMin.x = 0f;
                }
                if (Stretch.Vertical == (this.stretch & Stretch.Vertical))
                {
                    offsetMax.y = 0f;
                    offsetMin.y = 0f;
                }

                this.rect.offsetMax = offsetMax;
                this.rect.offsetMin = offsetMin;
            }
        }

        /// <summary>
        /// Without a CanvasGroup the value is only stored. AddCanvasGroup applies it later.
        /// </summary>
        protected internal virtual void ApplyAlpha()
        {
            if (null != this._uCanvasGroup)
            {
                this._uCanvasGroup.alpha = this.alpha;
            }
        }

        /// <summary>
        /// Polls once per frame until rect exists and the parent carries a Rect. After that it may
        /// reparent this object before asking the parent, which may have changed, to reorder its
        /// children, and then runs the base sorting coroutine to completion.
        /// </summary>
        protected override IEnumerator ApplySortingCoroutine()
        {
            while (null == this.rect ||
                  null == this.transform.parent ||
                  null == this.transform.parent.gameObject ||
                  !this.transform.parent.gameObject.HasComponent<Rect>())
            {
                yield return null;
            }

            this.ChangeParentIfNeeded();

            this.transform.parent.gameObject.GetComponent<Rect>().SortChildren();
            yield return this.StartCoroutine(base.ApplySortingCoroutine());
        }

        /// <summary>
        /// Copies the current alpha into the group and keeps it in uCanvasGroup, so that later
        /// alpha changes reach it through ApplyAlpha.
        /// </summary>
        protected CanvasGroup AddCanvasGroup(bool interactable = true, bool blocksRaycasts = true, bool ignoreParentGroups = false)
        {
            var canvasGroup = this.gameObject.AddComponentOnce<CanvasGroup>();
            canvasGroup.alpha = this.alpha;
            canvasGroup.interactable = interactable;
            canvasGroup.blocksRaycasts = blocksRaycasts;
            canvasGroup.ignoreParentGroups = ignoreParentGroups;
            this.uCanvasGroup = canvasGroup;

            return canvasGroup;
        }

        /// <summary>
        /// Called on every AddEventHandler, and stores whatever component AddComponentOnce returns
        /// as uEventTrigger.
        /// </summary>
        protected EventTrigger AddEventTrigger()
        {
            return this.uEventTrigger = this.gameObject.AddComponentOnce<EventTrigger>();
        }

        /// <summary>
        /// Any name other than "Inherit" is returned as is. "Inherit" resolves through the
        /// candidate parent's Rect, whose own call uses its own transform parent and so walks up
        /// the chain, or becomes "Default" when there is no Rect parent. The resolved name is
        /// written into _sortingLayerName.
        /// </summary>
        protected override string DeterminateSortingLayerName(GameObject candidateParent = null)
        {
            if ("Inherit" != this.sortingLayerName)
            {
                return this.sortingLayerName;
            }
            if (null == candidateParent && null != this.transform.parent)
            {
                candidateParent = this.transform.parent.gameObject;
            }
            string sortingLayerName = this.sortingLayerName;
            if (null != candidateParent && candidateParent.HasComponent<Rect>())
            {
                sortingLayerName = candidateParent.GetComponent<Rect>().DeterminateSortingLayerName();
            }
            else
            {
                sortingLayerName = "Default";
            }
            this._sortingLayerName = sortingLayerName;
            return sortingLayerName;
        }

        /// <summary>
        /// When the candidate's closest Panel is on a different sorting layer than this rect
        /// resolves to, this returns the first child Panel of the candidate whose layer matches, or
        /// else a newly created Panel for that layer. A Rect candidate with no Panel above it
        /// throws. Every other case goes to the base implementation.
        /// </summary>
        protected override GameObject DeterminateParentGameObject(GameObject candidateParent)
        {
            if (candidateParent.HasComponent<Rect>())
            {
                var candidateRect = candidateParent.GetComponent<Rect>();
                if (null == candidateRect.closestPanel)
                {
                    throw new ZennoVikException("Closest Panel does not exists.");
                }
                if (candidateRect.closestPanel.sortingLayerName != this.DeterminateSortingLayerName(candidateParent))
                {
                    for (int index = 0; index < candidateParent.transform.childCount; index++)
                    {
                        var child = candidateParent.transform.GetChild(index);
                        if (!(null == child ||
                            null == child.gameObject ||
                            !child.gameObject.HasComponent<Panel>() ||
                            child.gameObject.GetComponent<Panel>().sortingLayerName != this.DeterminateSortingLayerName(candidateParent)))
                        {
                            return child.gameObject;
                        }
                    }
                    return Panel.CreatePanel(candidateParent, this.DeterminateSortingLayerName(candidateParent));
                }
            }
            return base.DeterminateParentGameObject(candidateParent);
        }

        /// <summary>
        /// Acts only when the closest Panel's layer differs from this rect's resolved layer. If the
        /// direct parent is a non-Container Panel holding only this child, that Panel is either
        /// removed, moving this rect up to a grand Panel that already has the right layer, or
        /// relabeled and renamed "Canvas" plus the layer name. In every other case this rect is
        /// reparented through DeterminateParentTransform.
        /// </summary>
        private void ChangeParentIfNeeded()
        {
            if (null != this.transform.parent &&
                null != this.closestPanel &&
                this.closestPanel.sortingLayerName != this.DeterminateSortingLayerName())
            {
                if (this.transform.parent.gameObject.HasComponent<Panel>() &&
                   !this.transform.parent.gameObject.HasComponent<Container>())
                {
                    var panel = this.closestPanel;
                    if (1 == panel.gameObject.transform.childCount)
                    {
                        if (null != panel.closestPanel &&
                            panel.closestPanel.sortingLayerName == this.DeterminateSortingLayerName())
                        {
                            this.transform.SetParent(panel.gameObject.transform.parent);
                            Destroy(panel.gameObject);
                        }
                        else
                        {
                            panel.sortingLayerName = this.DeterminateSortingLayerName();
                            panel.gameObject.name = StringExtension.Sprintf("Canvas{0}", this.DeterminateSortingLayerName());
                        }
                    }
                    else
                    {
                        this.transform.SetParent(this.DeterminateParentTransform(this.transform.parent.gameObject));
                    }
                }
                else
                {
                    this.transform.SetParent(this.DeterminateParentTransform(this.transform.parent.gameObject));
                }
            }
        }

        /// <summary>
        /// Marks this rect as the current raycast target, then walks the raycaster's cached list,
        /// skipping every entry up to and including this rect. The first later rect that passes
        /// CheckRaycast and has an EventTrigger receives the same event, and the walk stops there.
        /// Hit rects without a trigger are passed over.
        /// </summary>
        private void RaycastToBack(EventTriggerType eventTriggerType, PointerEventData eventData)
        {
            var raycastResults = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, raycastResults);
            var currentRaycast = eventData.pointerCurrentRaycast;
            currentRaycast.gameObject = this.gameObject;
            eventData.pointerCurrentRaycast = currentRaycast;
            var passedTop = true;
            foreach (Rect rect in Root.currentRoot.rectRaycaster.cachedRaycasteeList)
            {
                if (rect == this)
                {
                    passedTop = false;
                    continue;
                }
                if (passedTop)
                    continue;
                if (Root.currentRoot.rectRaycaster.CheckRaycast(rect, eventData))
                {
                    var eventTrigger = rect.uEventTrigger;
                    if (eventTrigger == null)
                    {
                        continue;
                    }
                    switch (eventTriggerType)
                    {
                        case EventTriggerType.PointerDown:
                            eventTrigger.OnPointerDown(eventData);
                            break;
                        case EventTriggerType.PointerUp:
                            eventTrigger.OnPointerUp(eventData);
                            break;
                        case EventTriggerType.Drag:
                            eventTrigger.OnDrag(eventData);
                            break;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The horizontal flags set x and the vertical flags set y, with the later matching check
        /// winning. For example, TopLeft (0x01|0x08) gives (0, 1), MiddleCenter (0x02|0x10) gives
        /// (0.5, 0.5), and BottomRight (0x04|0x20) gives (1, 0).
        /// </summary>
        private Vector2 CalculateRelativePosition(int value)
        {
            float x = 0f;
            float y = 0f;

            if (0 < (value & (int)RelativePosition.Left)) { x = 0f; }
            if (0 < (value & (int)RelativePosition.Center)) { x = 0.5f; }
            if (0 < (value & (int)RelativePosition.Right)) { x = 1f; }
            if (0 < (value & (int)RelativePosition.Top)) { y = 1f; }
            if (0 < (value & (int)RelativePosition.Middle)) { y = 0.5f; }
            if (0 < (value & (int)RelativePosition.Bottom)) { y = 0f; }

            return new Vector2(x, y);
        }

        /// <summary>
        /// Passes this rect, the target alpha and the easing and looping options to
        /// Utilities.Tween.AlphaTo, and returns the tween it creates.
        /// </summary>
        public Tweens.Base AlphaTo(float alpha, float duration, EaseType easeType = EaseType.linear, LoopType loopType = LoopType.none)
        {
            return Utilities.Tween.AlphaTo(this, alpha, duration, easeType, loopType);
        }

        /// <summary>
        /// Same as AlphaTo, but through Utilities.Tween.FadeIn with a fixed target of 1.
        /// </summary>
        public Tweens.Base FadeIn(float duration, EaseType easeType = EaseType.linear, LoopType loopType = LoopType.none)
        {
            return Utilities.Tween.FadeIn(this, 1, duration, easeType, loopType);
        }

        /// <summary>
        /// Same as AlphaTo, but through Utilities.Tween.FadeOut with a fixed target of 0.
        /// </summary>
        public Tweens.Base FadeOut(float duration, EaseType easeType = EaseType.linear, LoopType loopType = LoopType.none)
        {
            return Utilities.Tween.FadeOut(this, 0, duration, easeType, loopType);
        }
    }
}
