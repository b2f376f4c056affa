/*
 * Fills in the shared menu button for the nori bento scene. It names the scene, exposes the end of
 * the Clear timeline as a stream, and hands the menu transition to the scene presenter.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using UniRx.Triggers;
using Enumerate = JalsaTia.Obdara.Application.Enumerate;
using Entity = JalsaTia.Obdara.Data.Entity;

namespace JalsaTia.Obdara.Presentation.View.CookNoriBento
{
    public class ButtonMenu : BaseButtonMenu
    {
        // Protected Method ------------------------------------------------------------------------------------
        protected override IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // AsUnitObservable drops the stop payload, so the base class learns only that Clear
            // ended, each time it ends.
            return this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookNoriBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }


        protected override Enumerate.SceneName GetSceneName()
        {
            return Enumerate.SceneName.CookNoriBento;
        }


        protected override void TransitionToMenuScene()
        {
            this.GetPresenter().TransitionToMenuScene();
        }
    }
}
