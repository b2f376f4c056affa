/*
 * Supplies the StackNoriBento details that the shared menu button needs: the scene name, the stop
 * of this scene's Clear timeline as the trigger, and the move back to the menu scene through the
 * presenter.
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
    /// のせる！のり弁当のメニューボタン
    /// </summary>
    public class ButtonMenu : BaseButtonMenu
    {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // AsUnitObservable drops the PlayableDirector payload so that the stop event fits the
            // IObservable<Unit> signature of the base method.
            return Observable.AsUnitObservable(
                this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Clear).OnBehaviourStopAsObservable()
            );
        }

        protected override SceneName GetSceneName()
        {
            return SceneName.StackNoriBento;
        }

        protected override void TransitionToMenuScene()
        {
            this.GetPresenter().TransitionToMenuScene();
        }
    }
}
