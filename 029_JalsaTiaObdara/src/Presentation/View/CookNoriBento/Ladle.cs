/*
 * Keeps the ladle image out of pointer raycasts until the Ladleout timeline finishes. From then
 * on, each left swipe reported by the attached Gesture component plays the scene's Clear timeline.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using JalsaTia.Obdara.Application.Enumerate.CookNoriBento;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Obdara.Domain.Component;
using JalsaTia.Obdara.Utility;

namespace JalsaTia.Obdara.Presentation.View.CookNoriBento
{
    [RequireComponent(typeof(Image), typeof(Gesture))]
    public class Ladle : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            // Starts with raycasts off, and only the stop of the Ladleout timeline turns them back
            // on; nothing here turns them off again.
            GetComponent<Image>().raycastTarget = false;

            this
                .GetPresenter()
                .GetPlayableDirector<TimelineName.CookNoriBento, TimelineEntity.CookNoriBento>(TimelineName.CookNoriBento.Ladleout)
                .OnBehaviourStopAsObservable()
                .Subscribe(
                    _ => GetComponent<Image>().raycastTarget = true
                )
                .AddTo(this);

            // Every left swipe starts Clear; the subscription does not filter on raycastTarget or
            // on whether Clear already played.
            GetComponent<Gesture>().OnSwipeLeftAsObservable
                .Subscribe(
                    _ => this
                        .GetPresenter()
                        .GetPlayableDirector<TimelineName.CookNoriBento, TimelineEntity.CookNoriBento>(TimelineName.CookNoriBento.Clear)
                        .PlayWithLog(Application.Enumerate.SceneName.CookNoriBento)
                )
                .AddTo(this);
        }
    }
}
