/*
 * Turns drags across an Image into gauge progress. Raycasts on the Image open when the enable
 * timeline chosen in the Inspector stops, and close when the disable timeline starts. While they
 * are open, each drag event adds its movement length to the presenter's gauge.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Obdara.Utility;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    [RequireComponent(typeof(Image))]
    public class FoodMixArea : UIBehaviour, IView
    {
        /// <summary>
        /// Both names are read only in Start, so changing them later has no effect.
        /// </summary>
        [SerializeField] private TimelineName.CookPorkCutletBento enableTimelineName;
        [SerializeField] private TimelineName.CookPorkCutletBento disableTimelineName;

        private TimelineName.CookPorkCutletBento EnableTimelineName { get { return enableTimelineName; } }
        private TimelineName.CookPorkCutletBento DisableTimelineName { get { return disableTimelineName; } }

        protected override void Start()
        {
            base.Start();

            // Closed at start, so drags count only after the enable timeline has stopped.
            GetComponent<Image>().raycastTarget = false;

            this
                .GetPresenter()
                .GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(EnableTimelineName)
                .OnBehaviourStopAsObservable()
                .Subscribe(
                    _ => GetComponent<Image>().raycastTarget = true
                )
                .AddTo(this);

            this
                .GetPresenter()
                .GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(DisableTimelineName)
                .OnBehaviourPlayAsObservable()
                .Subscribe(
                    _ => GetComponent<Image>().raycastTarget = false
                )
                .AddTo(this);

            this
                .OnDragAsObservable()
                .Where(_ => GetComponent<Image>().raycastTarget)
                .Where(eventData => eventData.pointerDrag == gameObject)
                .Select(eventData => Vector2.Distance(Vector2.zero, eventData.delta))
                .Subscribe(
                    distance => this.GetPresenter().IncreaseGauge(distance)
                )
                .AddTo(this);
        }
    }
}
