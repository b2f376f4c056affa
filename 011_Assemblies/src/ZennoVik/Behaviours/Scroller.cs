/*
 * Turns drags on an Image assembly into scrolling, flick gestures and page moves, with optional
 * limits and eased settle animations. AddComponentTo attaches and configures the behaviour, so
 * targetComponent, the limits and the callbacks are set before the first drag arrives. OnBeginDrag
 * records where a single-finger drag started. OnDrag moves the transform by the world-space delta
 * between consecutive drag events of a pointer and clamps it when over-run is off. OnEndDrag
 * checks for a flick, then tweens back inside the limits, snaps to a page, or adds an inertia
 * tween through SmoothScroll. Settle tweens run in the assembly's sequence named "Moving", which
 * each release stops and rebuilds, while MovePage uses its own "MovePage" sequence.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;

namespace ZennoVik.Behaviours
{
    /// <summary>
    /// fingerCount makes a multi-touch drag act as one gesture: only the first begin records a
    /// start position and only the last release runs the settle logic.
    /// </summary>
    public class Scroller:Base,IBeginDragHandler,IDragHandler,IEndDragHandler
    {
        //behaviour enum
        public enum ScrollType
        {
            Horizontal,
            Vertical,
            Both,
            /// <summary>
            /// Drags move only along x; on release only a y flick is tested, because the x flick
            /// test excludes this type.
            /// </summary>
            HScroll_VFlick,
            /// <summary>
            /// Drags move only along y; on release only an x flick is tested, because the y flick
            /// test excludes this type.
            /// </summary>
            VScroll_HFlick,
            /// <summary>
            /// Has no case in the drag switch, so the content never moves; a release only tests
            /// flicks, x before y, and then returns before any settle tween.
            /// </summary>
            FlickOnlyBoth,
            /// <summary>
            /// No drag movement; a release tests only x flicks and then returns.
            /// </summary>
            FlickOnlyHorizontal,
            /// <summary>
            /// No drag movement; a release tests only y flicks and then returns.
            /// </summary>
            FlickOnlyVertical
        }

        //struct
        public struct LimitRect
        {
            public float left;
            public float top;
            /// <summary>
            /// The constructor stores this negated, which makes it the lower x bound; for example
            /// LimitRect(0, 0, 800, 0) lets x range from -800 up to left at 0.
            /// </summary>
            public float right;
            public float bottom;

            /// <summary>
            /// When false, OnDrag clamps each move to the limits; when true a drag may leave them
            /// and only the release tween brings the content back.
            /// </summary>
            public bool canOverRun;

            /// <summary>
            /// Only right is negated, so a positive right argument becomes a negative lower x
            /// bound; the other three values are stored as given.
            /// </summary>
            public LimitRect(
                float left,float top,float right,float bottom,
                bool canOverRun = true
            )
            {
                this.left = left;
                this.top = top;
                this.right = -1f*right;
                this.bottom = bottom;
                this.canOverRun = canOverRun;
            }

            /// <summary>
            /// Sum of absolute values, so with left 0 and right -800 it is 800; onScroll ratios
            /// divide by it, and a zero width gives infinite or NaN ratios in float arithmetic.
            /// </summary>
            public float width
            {
                get
                {
                    return Mathf.Abs(left) + Mathf.Abs(right);
                }
            }

            /// <summary>
            /// Same sum for the y limits; vertical onScroll ratios divide by it.
            /// </summary>
            public float height
            {
                get
                {
                    return Mathf.Abs(top) + Mathf.Abs(bottom);
                }
            }
        }

        //params
	    private ZennoVik.Assemblies.Core.Image targetComponent;
        /// <summary>
        /// AddComponentTo always overwrites this default.
        /// </summary>
        private ScrollType scrollType = ScrollType.Both;

        /// <summary>
        /// Replaceable at any time through the write-only limitRect property; the next drag or
        /// release reads the new values.
        /// </summary>
        private LimitRect _limitRect;
        public LimitRect limitRect
        {
            set
            {
                _limitRect = value;
            }
        }
        
        /// <summary>
        /// Optional callbacks, each checked for null before every call; onFlick returning true
        /// consumes the release, so no settle or page logic runs.
        /// </summary>
        private OnFlick   onFlick;
        private OnMovePage onMovePage;
        private OnScroll onScroll;

        /// <summary>
        /// Position at the start of a single-finger drag; page decisions on release measure the
        /// drag distance from here.
        /// </summary>
        private Vector3 firstPosition = Vector3.zero;
        /// <summary>
        /// Position when the behaviour was added; onScroll ratios in OnDrag and SmoothScroll are
        /// offsets from it.
        /// </summary>
        private Vector2 defaultPosition;

        private EaseType easeType;

        /// <summary>
        /// Multiplies the screen size to give a page length for paging and MovePage.
        /// </summary>
        private float pageScale;
        /// <summary>
        /// Scales the drag distance before it is compared with half a page, so 2.0 halves the drag
        /// needed to turn a page.
        /// </summary>
        private float movePageAdjust;
        /// <summary>
        /// Enables flick detection even without onFlick; the detected direction then only feeds the
        /// page decisions.
        /// </summary>
        private bool movePageByFlick;

        /// <summary>
        /// World-space pointer positions keyed by pointerId; OnDrag writes the latest point and
        /// OnEndDrag overwrites it with the release point.
        /// </summary>
        IDictionary<int,Vector3> currentDragPoint = new Dictionary<int,Vector3>();
        /// <summary>
        /// Vector3.zero here means no drag event has arrived for that pointer since OnBeginDrag, so
        /// the first event only records a point; a real point exactly at the origin is treated the
        /// same way.
        /// </summary>
        IDictionary<int,Vector3> lastDragPoint = new Dictionary<int,Vector3>();
        /// <summary>
        /// Time.time of the most recent drag event, -1 before any drag.
        /// </summary>
        float lastTouch = -1;

        /// <summary>
        /// Minimum world-space distance between the last drag point and the release point on an
        /// axis for a flick.
        /// </summary>
        private const float FLICK_DISTANSE_THRESHOLD = 2.0f;
        /// <summary>
        /// Maximum seconds between the last drag event and the release for a flick.
        /// </summary>
        private const float FLICK_TIME_THRESHOLD = 0.1f;

        /// <summary>
        /// Interval between the last two drag events times SMOOTH_SCROLL_ADJUST; SmoothScroll uses
        /// it as the inertia tween duration.
        /// </summary>
        private float dragDeltaTime;
        /// <summary>
        /// Scales both the last drag delta into an inertia distance and the last drag interval into
        /// an inertia duration.
        /// </summary>
        private const float SMOOTH_SCROLL_ADJUST = 100.0f;

        // delegates
        public delegate bool OnFlick(Vector2 direction);
        /// <summary>
        /// Receives +1, -1 or 0 after a release when page snapping is active.
        /// </summary>
        public delegate void OnMovePage(Int32 moveAmount);
        /// <summary>
        /// Receives an axis and a position ratio; OnDrag does not clamp the ratio to 0..1, so it
        /// can be negative.
        /// </summary>
        public delegate void OnScroll(ScrollType scrollType, float ratio);

        //initialize
        public static Scroller AddComponentTo
        (
            ZennoVik.Assemblies.Core.Image assembly,LimitRect limitRect,ScrollType scrollType,EaseType easeType = EaseType.easeOutSine,
            OnFlick onFlick = null, OnMovePage onMovePage = null, float pageScale = 1.0f,
            float movePageAdjust = 1.0f, bool movePageByFlick = false, OnScroll onScroll = null
        )
        {
            // Adds the component to the assembly's object and copies every setting;
            // defaultPosition is the assembly position at this moment.
            Scroller sBehaviour = assembly.gameObject.AddComponent<Scroller>();
            sBehaviour.assembly = assembly;
            sBehaviour.targetComponent = assembly;
            sBehaviour._limitRect = limitRect;
            sBehaviour.onFlick = onFlick;
            sBehaviour.movePageByFlick = movePageByFlick;
            sBehaviour.scrollType = scrollType;
            sBehaviour.easeType = easeType;
            sBehaviour.onMovePage = onMovePage;
            sBehaviour.pageScale = pageScale;
            sBehaviour.movePageAdjust = movePageAdjust;
            sBehaviour.movePageByFlick = movePageByFlick;
            sBehaviour.onScroll = onScroll;
            sBehaviour.defaultPosition = assembly.position;

            return sBehaviour;
        }

        /// <summary>
        /// Pointers currently dragging: incremented in OnBeginDrag, decremented in OnEndDrag.
        /// </summary>
        private Int32 fingerCount = 0;
        /// <summary>
        /// Set by the first step and cleared by the last step of each settle or page sequence.
        /// </summary>
        private bool _isMoving;
        public bool isMoving
        {
            get
            {
                return _isMoving;
            }
        }

        //interfaces
        public void OnBeginDrag(PointerEventData eventData)
        {
            // Counts the pointer and resets its last point to the zero marker so its first drag
            // event will not move anything.
            fingerCount++;
            lastDragPoint[eventData.pointerId] = Vector3.zero;

            // Only the first finger records the start, and not while a sequence is running, so
            // grabbing during a tween keeps the earlier firstPosition.
            if(fingerCount == 1 && _isActive && (!_isMoving))
            {
                firstPosition = targetComponent.position;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {	
            // Returns before any point or time bookkeeping, so an inactive drag leaves no trace
            // for the release.
            if(!_isActive){return;}

            // Removing the iTween component stops any tween still moving the object, so the finger
            // takes over at once.
            gameObject.RemoveComponent<iTween>();
            
            // Converts the pointer from screen to world space with the root's 2D camera so deltas
            // share units with the position.
            currentDragPoint[eventData.pointerId]= ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.ScreenToWorldPoint(eventData.position);

            // Skips movement on the first drag event after OnBeginDrag, where the last point is
            // the zero marker, and when the pointer did not move.
            if(!(lastDragPoint[eventData.pointerId] == Vector3.zero || currentDragPoint[eventData.pointerId] == lastDragPoint[eventData.pointerId]))
            {
                // FlickOnly types have no case here, so they never move during a drag.
                switch(scrollType)
                {
                    case ScrollType.Horizontal:
                    case ScrollType.HScroll_VFlick:
                        if(!(_limitRect.canOverRun))
                        {
                            // With over-run off, a move that would push x past left, or a rect
                            // wider than its size, snaps x to left; one that would go below right
                            // snaps to right; otherwise x moves by the delta. Example: left 0, x
                            // -10, delta +15 gives 5 > 0, so x is set to 0.
                            if(_limitRect.left < targetComponent.position.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x)
                            || targetComponent.rect.sizeDelta.x > targetComponent.size.x
                            )
                            {
                                targetComponent.position = new Vector3(_limitRect.left, transform.position.y, transform.position.z);
                            }
                            else if(_limitRect.right > targetComponent.position.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x))
                            {
                                targetComponent.position = new Vector3(_limitRect.right, transform.position.y, transform.position.z);
                            }
                            else
                            {
                                transform.position = new Vector3(
                                    transform.position.x+(currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x),
                                    transform.position.y,
                                    transform.position.z
                                );
                            }
                        }
                        else
                        {
                            transform.position = new Vector3(
                                transform.position.x+(currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x),
                                transform.position.y,
                                transform.position.z
                            );
                        }
                        break;
                    case ScrollType.Vertical:
                    case ScrollType.VScroll_HFlick:
                        if(!(_limitRect.canOverRun))
                        {
                            // With over-run off, y snaps to top when the next y would be below top
                            // or the rect is shorter than its size, to bottom when it would exceed
                            // bottom, and otherwise moves by the y delta.
                            if(_limitRect.top > targetComponent.position.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y)
                            || targetComponent.rect.sizeDelta.y < targetComponent.size.y
                            )
                            {
                                targetComponent.position = new Vector3(transform.position.x, _limitRect.top, transform.position.z);
                            }
                            else if(_limitRect.bottom < targetComponent.position.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y))
                            {
                                targetComponent.position = new Vector3(transform.position.x, _limitRect.bottom, transform.position.z);
                            }
                            else
                            {
                                transform.position = new Vector3(transform.position.x,transform.position.y+(currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y),transform.position.z);
                            }
                        }
                        else
                        {
                            transform.position = new Vector3(transform.position.x,transform.position.y+(currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y),transform.position.z);
                        }
                        break;
                    case ScrollType.Both:
                        // If either axis snaps, alreadyMoved blocks the free move of both axes for
                        // this event; when both snap, the horizontal snap is applied last.
                        bool alreadyMoved = false;
                        if(!(_limitRect.canOverRun))
                        {
                            if(_limitRect.top > targetComponent.position.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y)
                            || targetComponent.rect.sizeDelta.y < targetComponent.size.y
                            )
                            {
                                alreadyMoved = true;
                                targetComponent.position = new Vector3(transform.position.x, _limitRect.top, transform.position.z);
                            }
                            else if(_limitRect.bottom < targetComponent.position.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y))
                            {
                                alreadyMoved = true;
                                targetComponent.position = new Vector3(transform.position.x, _limitRect.bottom, transform.position.z);
                            }
                        }
                        
                        if(!(_limitRect.canOverRun))
                        {
                            if(_limitRect.left < targetComponent.position.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x)
                            || targetComponent.rect.sizeDelta.x > targetComponent.size.x
                            )
                            {
                                alreadyMoved = true;
                                targetComponent.position = new Vector3(_limitRect.left, transform.position.y, transform.position.z);
                            }
                            else if(_limitRect.right > targetComponent.position.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x))
                            {
                                alreadyMoved = true;
                                targetComponent.position = new Vector3(_limitRect.right, transform.position.y, transform.position.z);
                            }
                        }
                        if(!alreadyMoved)
                        {
                            transform.position = new Vector3(
                                transform.position.x+(currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x),
                                transform.position.y+(currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y),
                                transform.position.z
                            );
                        }
                        break;
                }
                
                // Copies the rect's anchored position back into the assembly position after the
                // transform moved, so later limit checks and ratios read the new value.
                targetComponent.position = targetComponent.rect.anchoredPosition;
            }

            // Stored after moving so the next event's delta is measured from this point.
            lastDragPoint[eventData.pointerId] = currentDragPoint[eventData.pointerId];

            // Example: events 0.016 s apart give 1.6, later used as a tween length in seconds; the
            // very first drag uses lastTouch -1 and gives a large value that the next drag
            // replaces.
            dragDeltaTime = (Time.time - lastTouch)*SMOOTH_SCROLL_ADJUST;

            lastTouch = Time.time;

            if(onScroll != null)
            {
                // Ratio of offset from defaultPosition to limit size; example: default x 0, width
                // 800, x -200 gives -0.25.
                onScroll(ScrollType.Horizontal, (targetComponent.position.x - defaultPosition.x)/_limitRect.width);
                onScroll(ScrollType.Vertical, (targetComponent.position.y - defaultPosition.y)/_limitRect.height);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            Vector2 direction = Vector2.zero;

            // Decremented before the checks so the count stays balanced even when the scroller is
            // inactive.
            fingerCount--;

            // Only the last lifted finger of an active scroller runs the release logic.
            if(fingerCount > 0 || !_isActive)
            {
                return;
            }

            // Stops and removes any earlier settle sequence so the one built by InitOrLoad below
            // starts empty.
            if(targetComponent.sequence.Exists("Moving"))
            {
                if(targetComponent.sequence.Load("Moving").running)
                {
                    targetComponent.sequence.Load("Moving").StopImmediately();
                }
                targetComponent.sequence.Remove("Moving");
            }
            
            // The release point becomes the current point; its delta to the last OnDrag point
            // drives both flick detection and inertia.
            currentDragPoint[eventData.pointerId] = ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.ScreenToWorldPoint(eventData.position);
            // A flick needs a listener or movePageByFlick, a release within FLICK_TIME_THRESHOLD
            // of the last drag event, and at least one recorded drag point for this pointer.
            if((onFlick != null || movePageByFlick)
                && Time.time - lastTouch < FLICK_TIME_THRESHOLD
                && lastDragPoint[eventData.pointerId] != Vector3.zero
            )
            {
                // x is tested first, so a diagonal flick that passes the threshold on both axes
                // counts as horizontal.
                if(
                    (scrollType != ScrollType.Vertical && scrollType != ScrollType.HScroll_VFlick && scrollType != ScrollType.FlickOnlyVertical)
                    && Mathf.Abs(currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x) > FLICK_DISTANSE_THRESHOLD
                )
                {
                    // Content moving left gives Vector2.right; for example last x 10 and release x
                    // 6 is a distance of 4, above 2, with direction right.
                    direction = currentDragPoint[eventData.pointerId].x < lastDragPoint[eventData.pointerId].x ? Vector2.right : Vector2.left;
                    // If onFlick returns true the release ends here with no settle tween;
                    // otherwise direction is kept for the page decisions below.
                    if(onFlick != null && onFlick(direction))
                    {
                        return;
                    }
                }
                else if(
                    (scrollType != ScrollType.Horizontal && scrollType != ScrollType.VScroll_HFlick && scrollType != ScrollType.FlickOnlyHorizontal)
                    && Mathf.Abs(currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y) > FLICK_DISTANSE_THRESHOLD
                )
                {
                    // Content moving down gives Vector2.up.
                    direction = currentDragPoint[eventData.pointerId].y < lastDragPoint[eventData.pointerId].y ? Vector2.up : Vector2.down;
                    if(onFlick != null && onFlick(direction))
                    {
                        return;
                    }
                }
            }
            
            //スワイプのみの場合はここで終了、move処理はなし
            switch(scrollType)
            {
                case ScrollType.FlickOnlyBoth:
                case ScrollType.FlickOnlyHorizontal:
                case ScrollType.FlickOnlyVertical:
                    return;
            }

            // Types that scroll vertically settle to top when y is above top or the rect is
            // shorter than its size; this branch returns, so the horizontal checks below are
            // skipped.
            if((scrollType != ScrollType.Horizontal && scrollType != ScrollType.HScroll_VFlick) && (_limitRect.top < targetComponent.position.y || targetComponent.rect.sizeDelta.y < targetComponent.size.y))
            {
                // The sequence sets _isMoving, tweens y to top over 0.5 s with the configured
                // ease, then clears _isMoving.
                targetComponent.sequence
                    .InitOrLoad("Moving")
                    .Add(delegate
                    {
                        _isMoving = true;
                    })
                    .MoveToYWithWait(targetComponent, _limitRect.top, 0.5f, easeType)
                    .Add(delegate
                    {
                        _isMoving = false;
                    })
                    .Run();

                    if(onScroll != null)
                    {
                        onScroll(ScrollType.Vertical, 0.0f);
                    }

                    if(onMovePage != null)
                    {
                        // Uses the release position, not the tween target: a down flick or a rise
                        // of at least half the screen height from firstPosition gives +1, an up
                        // flick or an equal fall gives -1, else 0. Example: height 768, risen 400
                        // >= 384 gives +1.
                        if(direction == Vector2.down || targetComponent.position.y - firstPosition.y >= ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y/2.0f)
                        {
                            onMovePage(1);
                        }
                        else if(direction == Vector2.up || targetComponent.position.y - firstPosition.y <= -1.0f*ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y/2.0f)
                        {
                            onMovePage(-1);
                        }
                        else
                        {
                            onMovePage(0);
                        }
                    }

                    return;
            }
            else if((scrollType != ScrollType.Horizontal && scrollType != ScrollType.HScroll_VFlick) && (_limitRect.bottom > targetComponent.position.y))
            {
                targetComponent.sequence
                    .InitOrLoad("Moving")
                    .Add(delegate
                    {
                        _isMoving = true;
                    })
                    .MoveToYWithWait(targetComponent, _limitRect.bottom, 0.5f, easeType)
                    .Add(delegate
                    {
                        _isMoving = false;
                    })
                    .Run();

                if(onScroll != null)
                {
                    onScroll(ScrollType.Vertical, 1.0f);
                }

                if(onMovePage != null)
                {
                    if(direction == Vector2.down || targetComponent.position.y - firstPosition.y >= ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y/2.0f)
                    {
                        onMovePage(1);
                    }
                    else if(direction == Vector2.up || targetComponent.position.y - firstPosition.y <= -1.0f*ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y/2.0f)
                    {
                        onMovePage(-1);
                    }
                    else
                    {
                        onMovePage(0);
                    }
                }
                return;
            }
            
            // Types that scroll horizontally settle to left when x exceeds left or the rect is
            // wider than its size.
            if(
                scrollType != ScrollType.Vertical
                && scrollType != ScrollType.VScroll_HFlick
                && (_limitRect.left < targetComponent.position.x || targetComponent.rect.sizeDelta.x > targetComponent.size.x)
            )
            {
                targetComponent.sequence
                    .InitOrLoad("Moving")
                    .Add(delegate
                    {
                        _isMoving = true;
                    })
                    .MoveToXWithWait(targetComponent, _limitRect.left, 0.5f, easeType)
                    .Add(delegate
                    {
                        _isMoving = false;
                    })
                    .Run();

                if(onScroll != null)
                {
                    onScroll(ScrollType.Horizontal, 0.0f);
                }

                if(onMovePage != null)
                {
                    // Horizontal pages use the scaled screen width and the opposite signs: a left
                    // flick or a move right of half a page gives -1, a right flick or a move left
                    // of half a page gives +1.
                    if(direction == Vector2.left || targetComponent.position.x - firstPosition.x >= ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale/2.0f)
                    {
                        onMovePage(-1);
                    }
                    else if(direction == Vector2.right || targetComponent.position.x - firstPosition.x <= -1.0f*ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale/2.0f)
                    {
                        onMovePage(1);
                    }
                    else
                    {
                        onMovePage(0);
                    }
                }
                return;
            }
            else if(
                scrollType != ScrollType.Vertical
                && scrollType != ScrollType.VScroll_HFlick
                && (_limitRect.right > targetComponent.position.x)
            )
            {
                // x below right settles to right and reports ratio 1.
                targetComponent.sequence
                    .InitOrLoad("Moving")
                    .Add(delegate
                    {
                        _isMoving = true;
                    })
                    .MoveToXWithWait(targetComponent, _limitRect.right, 0.5f, easeType)
                    .Add(delegate
                    {
                        _isMoving = false;
                    })
                    .Run();

                if(onScroll != null)
                {
                    onScroll(ScrollType.Horizontal, 1.0f);
                }

                if(onMovePage != null)
                {
                    if(direction == Vector2.left || targetComponent.position.x - firstPosition.x >= ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale/2.0f)
                    {
                        onMovePage(-1);
                    }
                    else if(direction == Vector2.right || targetComponent.position.x - firstPosition.x <= -1.0f*ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale/2.0f)
                    {
                        onMovePage(1);
                    }
                    else
                    {
                        onMovePage(0);
                    }
                }
                return;
            }
            
            // Reached only when the position is inside the limits; the steps below are appended to
            // this sequence in order.
            SequenceContainer sc = targetComponent.sequence.InitOrLoad("Moving");

            sc.Add(delegate
            {
                _isMoving = true;
            });

            // With a page listener the content snaps to a page; without one it coasts by inertia.
            if(onMovePage != null)
            {
                if(scrollType != ScrollType.Horizontal && scrollType != ScrollType.HScroll_VFlick)
                {
                    // Example: height 768, pageScale 1, movePageAdjust 1 and a rise of 400: 400 >
                    // 384 gives +1 and a tween to min(firstPosition.y + 768, top); this vertical
                    // threshold uses the unscaled screen height.
                    if(direction == Vector2.down || (movePageAdjust*(targetComponent.position.y - firstPosition.y) > ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y/2.0f))
                    {
                        onMovePage(1);
                        sc.MoveToYWithWait(targetComponent,Mathf.Min(firstPosition.y + ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y*pageScale,_limitRect.top),0.5f,easeType);
                        if(onScroll != null)
                        {
                            // The ratio is the unclamped target divided by height, without
                            // subtracting defaultPosition.
                            onScroll(ScrollType.Vertical, (firstPosition.y + ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y*pageScale)/_limitRect.height);
                        }
                    }
                    else if(direction == Vector2.up || (movePageAdjust*(targetComponent.position.y - firstPosition.y) < -1.0f*ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y/2.0f))
                    {
                        onMovePage(-1);
                        sc.MoveToYWithWait(targetComponent,Mathf.Max(firstPosition.y - ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y*pageScale,_limitRect.bottom),0.5f,easeType);
                        if(onScroll != null)
                        {
                            onScroll(ScrollType.Vertical, (firstPosition.y - ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y*pageScale)/_limitRect.height);
                        }
                    }
                    else
                    {
                        onMovePage(0);
                        // A drag too short to turn a page returns the content to firstPosition.
                        sc.MoveToYWithWait(targetComponent,firstPosition.y,0.5f,easeType);
                        if(onScroll != null)
                        {
                            onScroll(ScrollType.Vertical, (firstPosition.y/_limitRect.height));
                        }
                    }
                }
                
                // For Both, a vertical and a horizontal decision are made, so onMovePage is called
                // twice.
                if(scrollType != ScrollType.Vertical && scrollType != ScrollType.VScroll_HFlick)
                {
                    // Example: width 1024, pageScale 1, movePageAdjust 1, dragged right 600: 600 >
                    // 512 gives -1 and a tween to min(firstPosition.x + 1024, left).
                    if(direction == Vector2.left || (movePageAdjust*(targetComponent.position.x - firstPosition.x) > ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale/2.0f))
                    {
                        onMovePage(-1);
                        sc.MoveToXWithWait(targetComponent,Mathf.Min(firstPosition.x + ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale,_limitRect.left),0.5f,easeType);
                        if(onScroll != null)
                        {
                            onScroll(ScrollType.Horizontal, (firstPosition.x + ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale)/_limitRect.width);
                        }
                    }
                    else if(direction == Vector2.right || (movePageAdjust*(targetComponent.position.x - firstPosition.x) < -1.0f*ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale/2.0f))
                    {
                        onMovePage(1);
                        sc.MoveToXWithWait(targetComponent,Mathf.Max(firstPosition.x - ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale,_limitRect.right),0.5f,easeType);
                        if(onScroll != null)
                        {
                            onScroll(ScrollType.Horizontal, (firstPosition.x - ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale)/_limitRect.width);
                        }
                    }
                    else
                    {
                        onMovePage(0);
                        sc.MoveToXWithWait(targetComponent,firstPosition.x,0.5f,easeType);
                        if(onScroll != null)
                        {
                            onScroll(ScrollType.Horizontal, (firstPosition.x/_limitRect.width));
                        }
                    }
                }
            }
            else
            {
                // Without a page listener the delta between the last drag point and the release
                // point is applied once more before coasting.
                switch (scrollType)
                {
                    case ScrollType.Horizontal:
                    case ScrollType.HScroll_VFlick:
                    transform.position = new Vector3(
                        transform.position.x+(currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x),
                        transform.position.y,
                        transform.position.z
                    );
                    break;
                    case ScrollType.Vertical:
                    case ScrollType.VScroll_HFlick:
                    transform.position = new Vector3(
                        transform.position.x,
                        transform.position.y+(currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y),
                        transform.position.z
                    );
                    break;
                    case ScrollType.Both:
                    transform.position = new Vector3(
                        transform.position.x+(currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x),
                        transform.position.y+(currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y),
                        transform.position.z
                    );
                    break;
                }
                
                // Syncs the assembly position with the moved rect so SmoothScroll projects from
                // the updated value.
                targetComponent.position = targetComponent.rect.anchoredPosition;

                // For Both the vertical inertia tween is appended before the horizontal one in the
                // same sequence.
                switch (scrollType)
                {
                    case ScrollType.Horizontal:
                    case ScrollType.HScroll_VFlick:
                        SmoothScroll(sc,ScrollType.Horizontal,eventData);
                        break;
                    case ScrollType.Vertical:
                    case ScrollType.VScroll_HFlick:
                        SmoothScroll(sc,ScrollType.Vertical,eventData);
                        break;
                    case ScrollType.Both:
                        SmoothScroll(sc,ScrollType.Vertical,eventData);
                        SmoothScroll(sc,ScrollType.Horizontal,eventData);
                        break;
                }
            }

            // Appended last, so _isMoving clears only after the page or inertia tweens.
            sc.Add(delegate
            {
                _isMoving = false;
            });

            sc.Run();
        }

        //move certain page
        public void MovePage(int pageAmount, float duration = 0.5f, EaseType easeType = EaseType.easeOutSine)
        {
            // Only plain Horizontal and Vertical are handled; every other type logs a warning and
            // returns without moving.
            if(scrollType != ScrollType.Horizontal && scrollType != ScrollType.Vertical)
            {
                Debug.LogWarning("Scroller Behaviour の MovePage メソッドは、Horizontal & Vertical 以外のスクロール種別には対応していません。");
                return;
            }
            
            // A separate sequence name, so the release logic, which only stops "Moving", leaves a
            // running page move alone.
            SequenceContainer sc = targetComponent.sequence.InitOrLoad("MovePage");

            sc.Add(delegate
            {
                _isMoving = true;
            });

            switch(scrollType)
            {

                case ScrollType.Horizontal:
                    // A positive pageAmount moves x downward by whole scaled screen widths, and the
                    // result is clamped by the limits. For example, with screen width 1024,
                    // pageScale 1 and pageAmount 2, x goes down by 2048.
                    float moveXdistanse = targetComponent.position.x - (ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.x*pageScale*pageAmount);
                    if(0 < pageAmount)
                    {
                        // Positive amounts are clamped so x stays at or above right; zero or
                        // negative amounts so x stays at or below left.
                        sc.MoveToXWithWait(targetComponent, Mathf.Max(moveXdistanse, _limitRect.right), duration, easeType);
                    }
                    else
                    {
                        sc.MoveToXWithWait(targetComponent, Mathf.Min(moveXdistanse, _limitRect.left), duration, easeType);
                    }
                    break;

                case ScrollType.Vertical:
                    // Vertical pages add to y: positive amounts are capped at top with Mathf.Min,
                    // zero or negative ones floored at bottom with Mathf.Max. Example: height 768,
                    // pageScale 1, pageAmount 1 from y 0 targets min(768, top).
                    float moveYdistanse = targetComponent.position.y + (ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension.y*pageScale*pageAmount);
                    if(0 < pageAmount)
                    {
                        sc.MoveToYWithWait(targetComponent, Mathf.Min(moveYdistanse, _limitRect.top), duration, easeType);
                    }
                    else
                    {
                        sc.MoveToYWithWait(targetComponent, Mathf.Max(moveYdistanse, _limitRect.bottom), duration, easeType);
                    }
                    break;
            }
            
            sc.Add(delegate
            {
                // Appended after the move so isMoving stays true for the whole duration.
                _isMoving = false;
            });

            sc.Run();
        }

        //smooth scroll methods
        private void SmoothScroll (SequenceContainer sc,ScrollType scrollType, PointerEventData eventData )
        {
            
            // Projects the last delta times SMOOTH_SCROLL_ADJUST ahead of the current position; a
            // dx of 0.3 projects 30 units.
            switch(scrollType)
            {
                case ScrollType.Horizontal:
                    // A projection past left tweens to left over 0.5 s with the configured ease
                    // and reports ratio 0; past right tweens to right and reports 1.
                    if(_limitRect.left < targetComponent.position.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x)*SMOOTH_SCROLL_ADJUST)
                    {
                        sc.MoveToXWithWait(targetComponent,_limitRect.left,0.5f,easeType);
                        if(onScroll != null){onScroll(ScrollType.Horizontal, 0.0f);}
                    }
                    else if(_limitRect.right > targetComponent.position.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x)*SMOOTH_SCROLL_ADJUST)
                    {
                        sc.MoveToXWithWait(targetComponent,_limitRect.right,0.5f,easeType);
                        if(onScroll != null){onScroll(ScrollType.Horizontal, 1.0f);}
                    }
                    else
                    {
                        // Inside the limits the tween runs to the projected x over dragDeltaTime
                        // seconds, always with easeOutSine rather than easeType.
                        sc.MoveToXWithWait(targetComponent,targetComponent.position.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x)*SMOOTH_SCROLL_ADJUST,dragDeltaTime,EaseType.easeOutSine);
                        if(onScroll != null){onScroll(ScrollType.Horizontal, (targetComponent.position.x - defaultPosition.x + (currentDragPoint[eventData.pointerId].x - lastDragPoint[eventData.pointerId].x)*SMOOTH_SCROLL_ADJUST)/_limitRect.width);}
                    }
                    break;
                case ScrollType.Vertical:
                    // Same logic for y, snapping to top when the projection is below it and to
                    // bottom when above it.
                    if(_limitRect.top > targetComponent.position.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y)*SMOOTH_SCROLL_ADJUST)
                    {
                        sc.MoveToYWithWait(targetComponent,_limitRect.top,0.5f,easeType);
                        if(onScroll != null){onScroll(ScrollType.Vertical, 0.0f);}
                    }
                    else if(_limitRect.bottom < targetComponent.position.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y)*SMOOTH_SCROLL_ADJUST)
                    {
                        sc.MoveToYWithWait(targetComponent,_limitRect.bottom,0.5f,easeType);
                        if(onScroll != null){onScroll(ScrollType.Vertical, 1.0f);}
                    }
                    else
                    {
                        sc.MoveToYWithWait(targetComponent,targetComponent.position.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y)*SMOOTH_SCROLL_ADJUST,dragDeltaTime,EaseType.easeOutSine);
                        if(onScroll != null){onScroll(ScrollType.Vertical, (targetComponent.position.y - defaultPosition.y + (currentDragPoint[eventData.pointerId].y - lastDragPoint[eventData.pointerId].y)*SMOOTH_SCROLL_ADJUST)/_limitRect.height);}
                    }
                    break;
            }
        }
    }

}
