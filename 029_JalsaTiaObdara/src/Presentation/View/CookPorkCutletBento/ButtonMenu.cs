/*
 * Supplies the pork cutlet bento pieces the shared menu button base asks for: a signal each time
 * the Clear timeline stops, this scene's name, and a switch to the menu scene through the
 * presenter.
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
    public class ButtonMenu : BaseButtonMenu
    {
        /// <summary>
        /// Emits one Unit per stop of Clear, dropping the event payload.
        /// </summary>
        protected override System.IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            return this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName()
        {
            return SceneName.CookPorkCutletBento;
        }

        protected override void TransitionToMenuScene()
        {
            this.GetPresenter().TransitionToMenuScene();
        }
    }
}
