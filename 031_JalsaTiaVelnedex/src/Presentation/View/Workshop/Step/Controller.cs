/*
 * Runs the dough step scene. On start it logs a show event, starts the scene through the
 * presenter, plays the title music and turns off multi-touch. It then maps presenter streams to
 * scene actions: dough steps and the dough clear each play the timeline, the clear finish shows
 * the clear screen, and a step count of 3 plays a voice clip. ViewExtension gives every IView in
 * this namespace the same scene presenter.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Step
{
    public class Controller : Controller<Controller, StepPresenter, StepPresenter.Factory>
    {
        /// <summary>
        /// Voice clips assigned in the Inspector; only the first entry is ever played.
        /// </summary>
        [SerializeField] private List<AudioClip> effectVoiceList; 
        private List<AudioClip> EffectVoiceList => effectVoiceList;

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsSceneName);


            Presenter.StartScene();

            this.GetPresenter().PlayMusic(MusicName.Title, true);

            Presenter
                .DoughStepAsObservable()
                .Subscribe(_ =>
                {
                    Presenter.PlayTimeline();
                })
                .AddTo(this);

            Presenter
                .DoughClearAsObservable()
                .Subscribe(_ =>
                {
                    Presenter.PlayTimeline();
                })
                .AddTo(this);

            Presenter
                .DoughClearFinishAsObservable()
                .Subscribe(_ =>
                {
                    Presenter.ShowClear();
                })
                .AddTo(this);

            Presenter
                .OnChangeStepCountAsObservable(3)
                .Subscribe(_ =>
                {
                    var audioSource = GetComponent<AudioSource>();
                    // The clip is read by index, so an empty list throws here when the step count
                    // reaches 3.
                    audioSource.clip = EffectVoiceList[0];
                    audioSource.Play();
                })
                .AddTo(this);

            // Turns off multi-touch so that only one touch is reported at a time.
            Input.multiTouchEnabled = false;
        }
    }

    public static class ViewExtension
    {
        public static StepPresenter GetPresenter(this IView view)
        {
            // Whichever view calls this receives the presenter held by the controller's Instance.
            return Controller<Controller, StepPresenter, StepPresenter.Factory>.Instance.Presenter;
        }
    }
}
