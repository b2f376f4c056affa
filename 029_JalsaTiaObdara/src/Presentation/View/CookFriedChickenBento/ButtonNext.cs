/*
 * Next button for the fried chicken bento scene: it gives BaseButtonNext the Clear timeline's stop
 * event and this scene's name, and moves on to the stacked scene.
 */
using System;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.CookFriedChickenBento
{
    public class ButtonNext : BaseButtonNext
    {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable() {
            return this.GetPresenter().GetPlayableDirector<TimelineName.CookFriedChickenBento, TimelineEntity.CookFriedChickenBento>(TimelineName.CookFriedChickenBento.Clear).OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName() => SceneName.CookFriedChickenBento;

        protected override void TransitionToNextScene() {
            // Moves to the stacked scene rather than the menu, unlike ButtonMenu in this folder,
            // which calls TransitionToMenuScene.
            this.GetPresenter().TransitionToStackScene();
        }
    }
}
