/*
 * Turns hair dragging into gauge progress. Drag distance feeds the presenter's gauge, a full gauge
 * advances the timeline and locks dragging, and finishing one of the listed timelines unlocks it
 * again. The image ignores raycasts until SetCanDrag is first called.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.WashHair
{
    [RequireComponent(typeof(Image))]
    public class DragHair : UIBehaviour, IButtonView, IView
    {
        /// <summary>
        /// Finishing any timeline in this list turns dragging on; finishing any other timeline
        /// turns it off.
        /// </summary>
        private static readonly List<TimelineName.WashHair> CAN_NEXT_TIMELINE_NAME_LIST = new List<TimelineName.WashHair>
        {
            TimelineName.WashHair.Wash1Pre,
            TimelineName.WashHair.Wash2Pre,
            TimelineName.WashHair.Wash3Pre
        };
            
        protected override void Start()
        {
            base.Start();
            GetComponent<Image>().raycastTarget = false;
            // Each drag event adds the length of its delta to the gauge; for example, a delta of
            // (3,4) adds 5. Drag events whose dragged object is not this one are ignored.
            this.OnDragAsObservable()
                .Where(_ => this.GetPresenter().CanDrag())
                .Where(eventData => eventData.pointerDrag == gameObject)
                .Select(eventData => Vector2.Distance(Vector2.zero, eventData.delta))
                .Subscribe(distance =>
                {
                    this.GetPresenter().IncreaseGauge(distance);
                })
                .AddTo(this);
            this.GetPresenter()
                .OnGaugeMaxAsObservable()
                .Subscribe(_ =>
                {
                    // The timeline advances before dragging is locked.
                    this.GetPresenter().Next();
                    SetCanDrag(false);
                }).AddTo(this);
            this.GetPresenter()
                .OnFinishAnimationAsObservable()
                .Select(timelineName => CAN_NEXT_TIMELINE_NAME_LIST.Any(x => x == timelineName))
                .Subscribe(SetCanDrag)
                .AddTo(this);
        }

        /// <summary>
        /// Raycasts are turned on whether canDrag is true or false. After the first call, only the
        /// presenter's CanDrag check decides whether drags count.
        /// </summary>
        private void SetCanDrag(bool canDrag)
        {
            this.GetPresenter().SetCanDrag(canDrag);
            GetComponent<Image>().raycastTarget = true;
        }
    }
}
