/*
 * Runs the kick-shoe tutorial scene. On start it logs the screen view, activates the shared
 * EventActivator, loads the presenter and waits for the Close timeline to stop, then saves the
 * watched flag and unloads.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeTutorial
{
    // ---

    public class Controller : Controller<Controller, KickShoeTutorialPresenter, KickShoeTutorialPresenter.Factory>
    {
        // ---

        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("kick_shoe_tutorial");

            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter().Load();

            this.GetPresenter()
                .GetPlayableDirector(TimelineName.KickShoeTutorial.Close)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // The flag is saved before Unload. ButtonClose reads it through GetIsWatched
                    // to decide whether to show at once.
                    this.GetPresenter().SaveIsWatched();
                    this.GetPresenter().Unload();
                })
                .AddTo(this);
        }

        // ---
    }

    // ---
}
