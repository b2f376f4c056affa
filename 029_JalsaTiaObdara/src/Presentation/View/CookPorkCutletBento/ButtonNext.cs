/*
 * Fills in the shared next button base for the pork cutlet bento scene. It signals each stop of
 * the Clear timeline, names this scene and moves on through the presenter.
 */
using System;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    public class ButtonNext : BaseButtonNext
    {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            return this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName()
        {
            return SceneName.CookPorkCutletBento;
        }

        /// <summary>
        /// The move to the next scene is made by the presenter's TransitionToStackScene call, not
        /// by a dedicated next-scene method.
        /// </summary>
        protected override void TransitionToNextScene()
        {
            this.GetPresenter().TransitionToStackScene();
        }
    }
}
