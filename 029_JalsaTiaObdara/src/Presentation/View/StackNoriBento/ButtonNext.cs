/*
 * Supplies the StackNoriBento details that the shared next button needs: the scene name, the stop
 * of the Clear timeline as the trigger, and the move forward through the presenter.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.StackNoriBento
{
    /// <summary>
    /// のせる！のり弁当の次へボタン
    /// </summary>
    public class ButtonNext : BaseButtonNext
    {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // The stop event is reduced to Unit in the same way as for the menu button, so both
            // buttons react to the same end of Clear.
            return Observable.AsUnitObservable(
                this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Clear).OnBehaviourStopAsObservable()
            );
        }

        protected override SceneName GetSceneName()
        {
            return SceneName.StackNoriBento;
        }

        protected override void TransitionToNextScene()
        {
            // For this scene, going to the next scene means the finish scene, so this calls
            // TransitionToFinishScene.
            this.GetPresenter().TransitionToFinishScene();
        }
    }
}
