/*
 * Fills in the shared bento menu button for the StackChickenTatsutaBento scene: the Clear timeline
 * stopping is the end-of-clear signal, the scene name identifies the scene, and the menu
 * transition goes through this scene's presenter.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using ExtraUniRx;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.StackChickenTatsutaBento {
    public class ButtonMenu : BaseButtonMenu {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable() {
            // AsUnitObservable drops the stop event's payload so it matches the Unit type.
            return this.GetPresenter()
                .GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName() {
            return SceneName.StackChickenTatsutaBento;
        }

        protected override void TransitionToMenuScene() {
            this.GetPresenter().TransitionToMenuScene();
        }
    }
}
