/*
 * Starts the tutorial scene. It logs a 'tutorial' show event, starts the presenter's timeline, and
 * turns input on when the tutorial Show timeline stops.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using JalsaTia.Brinenex.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Tutorial
{
    public class Controller : Controller<Controller,
                                         TutorialPresenter,
                                         TutorialPresenter.Factory>
    {
#region Unity lifecycle methods
        protected override void OnStart()
        {
            base.OnStart();
            
            FirebaseAnalytics.Instance.LogEventShow("tutorial");
            
            this
                .Presenter
                .StartTimeline();
            
            // This class only turns input on; unlike the title Controller, it does not turn input
            // off at start.
            this
                .Presenter
                .GetPlayableDirector(TimelineName.Tutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate());
        }
#endregion
    }
}
