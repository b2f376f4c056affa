/*
 * Supplies the pork cutlet bento scene's specifics to the shared menu button base: a signal for
 * when the Clear timeline stops, the scene name, and the presenter call that returns to the menu
 * scene.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UnityEngine;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using System;
using static JalsaTia.Obdara.Application.Enumerate.StackPorkCutletBento;

namespace JalsaTia.Obdara.Presentation.View.StackPorkCutletBento
{
    public class ButtonMenu : BaseButtonMenu
    {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // AsUnitObservable drops the stop event's payload, because the base only needs to know
            // when the timeline ends.
            return this.GetPresenter().GetPlayableDirector(TimelineName.StackPorkCutletBento.Clear).OnBehaviourStopAsObservable().AsUnitObservable();
        }

        protected override SceneName GetSceneName()
        {
            return SceneName.StackPorkCutletBento;
        }

        protected override void TransitionToMenuScene()
        {
            this.GetPresenter().TransitionToMenuScene();
        }
    }
}
