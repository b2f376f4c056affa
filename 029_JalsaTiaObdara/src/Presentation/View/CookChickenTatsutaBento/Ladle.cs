/*
 * Ladle image that starts out ignoring pointer hits and only accepts them once the Ladleout
 * timeline has stopped. A left swipe on it plays the Clear timeline. It reaches both timelines
 * through this namespace's GetPresenter extension, which reads the scene Controller's presenter.
 */
using System;
using JalsaTia.Obdara.Domain.Component;
using JalsaTia.Obdara.Utility;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Data.Entity;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    [RequireComponent(typeof(Image), typeof(Gesture))]
    public class Ladle : UIBehaviour, IView
    {
        protected override void Start() {
            base.Start();
            
            // Raycasts start off, so the Image is not hit by UI raycasts while the ladle-out
            // animation is still running.
            GetComponent<Image>().raycastTarget = false;
            
            // タイムラインが終わったら、すくう動作可能に
            this.GetPresenter().GetPlayableDirector<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>(TimelineName.CookChickenTatsutaBento.Ladleout).OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    GetComponent<Image>().raycastTarget = true;
                }).AddTo(this);
            
            // スワイプでクリア
            GetComponent<Gesture>().OnSwipeLeftAsObservable
                .Subscribe(_ => {
                    // Starting Clear is what the Controller uses to fade out the fry sound, and
                    // Clear stopping is the signal that ButtonNext's
                    // OnEndClearTimelineAsObservable emits.
                    this.GetPresenter().GetPlayableDirector<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>(TimelineName.CookChickenTatsutaBento.Clear)
                        .PlayWithLog(SceneName.CookChickenTatsutaBento);
                }).AddTo(this);
        }
    }
}
