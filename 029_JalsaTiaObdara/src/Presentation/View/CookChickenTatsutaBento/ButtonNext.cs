/*
 * Next button for the chicken tatsuta bento scene: it fills the hooks of BaseButtonNext with the
 * Clear timeline's stop event, this scene's name and a move to the stacked scene.
 */
using System;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    public class ButtonNext : BaseButtonNext
    {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable() {
            // Emits a Unit each time the Clear timeline stops; in this scene Clear is started by
            // the Ladle's left swipe.
            return this.GetPresenter().GetPlayableDirector<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>(TimelineName.CookChickenTatsutaBento.Clear).OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }
        
        protected override SceneName GetSceneName() => SceneName.CookChickenTatsutaBento;

        protected override void TransitionToNextScene() {
            this.GetPresenter().TransitionToStackScene();
        }
    }
}
