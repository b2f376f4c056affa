/*
 * Fills in the shared bento next button for the StackChickenTatsutaBento scene, using the Clear
 * timeline stopping as its end-of-clear signal.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using ExtraUniRx;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.StackChickenTatsutaBento {
    public class ButtonNext : BaseButtonNext {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable() {
            return this.GetPresenter()
                .GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName() {
            return SceneName.StackChickenTatsutaBento;
        }

        /// <summary>
        /// Here the next scene is the finish scene, reached through the presenter's
        /// TransitionToFinishScene.
        /// </summary>
        protected override void TransitionToNextScene() {
            this.GetPresenter().TransitionToFinishScene();
        }
    }
}
