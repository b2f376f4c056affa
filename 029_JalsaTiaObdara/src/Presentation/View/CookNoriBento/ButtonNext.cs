/*
 * Fills in the shared next button for the nori bento scene. It names the scene, exposes the end of
 * the Clear timeline as a stream, and asks the presenter to move on to the stack scene.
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
    public class ButtonNext : BaseButtonNext
    {
        // Protected Method ------------------------------------------------------------------------------------
        protected override IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // Emits once for each stop of Clear, with the payload reduced to Unit.
            return this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookNoriBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }


        protected override Enumerate.SceneName GetSceneName()
        {
            return Enumerate.SceneName.CookNoriBento;
        }


        protected override void TransitionToNextScene()
        {
            this.GetPresenter().TransitionToStackScene();
        }
    }
}
