/*
 * Menu button for the chicken tatsuta bento scene. Taps are enabled when the Clear timeline's
 * behaviour stops, analytics tap events carry this scene's name, and the transition is delegated
 * to the presenter.
 */
using System;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    public class ButtonMenu : BaseButtonMenu
    {
        protected override IObservable<Unit> OnEndClearTimelineAsObservable()
        {
            // Each stop of the Clear timeline behaviour re-enables tapping; the base class needs
            // only the signal, not its payload.
            return this.GetPresenter().GetPlayableDirector<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>(
                    TimelineName.CookChickenTatsutaBento.Clear)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        protected override SceneName GetSceneName()
        {
            return SceneName.CookChickenTatsutaBento;
        }

        protected override void TransitionToMenuScene()
        {
            this.GetPresenter().TransitionToMenuScene();
        }
    }
}
