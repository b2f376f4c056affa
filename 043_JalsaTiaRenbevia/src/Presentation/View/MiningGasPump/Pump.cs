/*
 * Starts the pump animation when the marker image is first pressed, and offers a second call that
 * plays the repeat timeline. Both calls get their playable director from the presenter that this
 * namespace's GetPresenter returns, chosen by a MiningGasPump timeline name.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using MiningGasPumpTimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName.MiningGasPump;
using MiningGasPumpTimelineEntity = JalsaTia.Renbevia.Data.Entity.TimelineEntity.MiningGasPump;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasPump
{
    public class Pump : MonoBehaviour, IView
    {
        [SerializeField]
        private Image marker = null;

        private Image Marker => marker;

        private void Start()
        {
            // First() ends the stream after one press, so the marker hides and PumpWater plays
            // only on the first touch. AddTo ties the subscription to this object's lifetime.
            Marker
                .OnPointerDownAsObservable()
                .First()
                .Subscribe(_ =>
                {
                    Marker.enabled = false;
                    this.GetPresenter().GetPlayableDirector<MiningGasPumpTimelineName, MiningGasPumpTimelineEntity>(MiningGasPumpTimelineName.PumpWater).Play();
                })
                .AddTo(this);
        }

        public void RepeatPump()
        {
            this.GetPresenter().GetPlayableDirector<MiningGasPumpTimelineName, MiningGasPumpTimelineEntity>(MiningGasPumpTimelineName.PumpRepeatWater).Play();
        }
    }
}
