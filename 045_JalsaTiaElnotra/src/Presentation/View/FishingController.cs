/*
 * Sequences the start and end of the fishing scene. Input is deactivated, main music is queued and
 * the ready scene is loaded. Once the ready scene unloads, the controller logs the show event,
 * switches to sea music and plays the ShowStart timeline. When ShowStart's graph stops, it records
 * the start time and reactivates input. When ShowFinish stops, it moves to the prepare scene.
 * GetPresenter reads the presenter through the static Controller.Instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using static JalsaTia.Elnotra.Domain.Enumerates.TimelineName;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Elnotra.Utility.FirebaseAnalytics;
using FishingTimelineName = JalsaTia.Elnotra.Domain.Enumerates.TimelineName.Fishing;

namespace JalsaTia.Elnotra.Presentation.View
{
    public class Controller : Controller<Controller, Presenter.FishingPresenter, Presenter.FishingPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Input stays off from here until ShowStart finishes, so views driven by
            // EventActivator ignore taps during the ready scene and the intro.
            Singleton<EventActivator>.Instance.Deactivate();
            this.GetPresenter().PlayMusic(MusicName.Main, isLoop: true, queue: true);
            this.GetPresenter().LoadFishingReadyScene();
            // Take(1) runs the intro sequence only for the first unload of the ready scene.
            this.GetPresenter().OnUnloadFishingReadySceneAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventShow("fishing");
                    this.GetPresenter().PlayMusic(MusicName.Sea, isLoop: true, queue: true);
                    this.GetPresenter().GetPlayableDirector(FishingTimelineName.ShowStart).Play();
                });
            this.GetPresenter().GetPlayableDirector(FishingTimelineName.ShowStart)
                .OnGraphStopAsObservable()
                .Subscribe(_ =>
                {
                    // The start time is recorded at the same moment input is enabled, so play
                    // timing begins when the player can first act.
                    this.GetPresenter().SetStartTime();
                    Singleton<EventActivator>.Instance.Activate();
                });
            this.GetPresenter().GetPlayableDirector(FishingTimelineName.ShowFinish)
                .OnGraphStopAsObservable()
                .Subscribe(_ => this.GetPresenter().TransitionToPrepareScene());
        }
    }

    public static class ViewExtension
    {
        public static Presenter.FishingPresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
