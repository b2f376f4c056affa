/*
 * Fills in the shared bento next button for the StackFriedChickenBento scene, with the Clear
 * timeline stopping as the end-of-clear signal.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using ExtraUniRx;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.StackFriedChickenBento {
    public class ButtonNext : BaseButtonNext {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable() {
            return this.GetPresenter()
                .GetPlayableDirector(TimelineName.StackFriedChickenBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName() {
            return SceneName.StackFriedChickenBento;
        }

        protected override void TransitionToNextScene() {
            // Next leads to the finish scene through the presenter's TransitionToFinishScene.
            this.GetPresenter().TransitionToFinishScene();
        }
    }
}
