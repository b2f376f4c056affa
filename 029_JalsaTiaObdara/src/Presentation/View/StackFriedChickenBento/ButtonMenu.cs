/*
 * Fills in the shared bento menu button for the StackFriedChickenBento scene. That scene's Clear
 * timeline stopping is the end-of-clear signal, and the menu transition goes through its
 * presenter.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using ExtraUniRx;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.StackFriedChickenBento {
    public class ButtonMenu : BaseButtonMenu {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable() {
            return this.GetPresenter()
                .GetPlayableDirector(TimelineName.StackFriedChickenBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName() {
            return SceneName.StackFriedChickenBento;
        }

        protected override void TransitionToMenuScene() {
            this.GetPresenter().TransitionToMenuScene();
        }
    }
}
