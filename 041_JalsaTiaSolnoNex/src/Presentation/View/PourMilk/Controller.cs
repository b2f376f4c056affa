/*
 * Scene controller for the pour-milk game that wires presenter events and timeline playback to
 * audio, timer, scoring and game flow. At start it deactivates the event activator, logs the
 * screen show and initialises evaluation. It then registers every subscription, and only after
 * that shows the tutorial and queues looping cooking music. The flow runs as follows: the tutorial
 * unload plays ShowContent, the end of the start sequence starts the game, and a correct stop
 * plays the current person's follow-up timeline. When Finish stops, the elapsed seconds are logged
 * as the score and the game ends. ViewExtension hands every view the presenter through the
 * Controller singleton.
 */
namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
    using System.Collections.Generic;

    using CAFU.Core.Presentation.View;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Timeline.Presentation.Presenter;

    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Common.PunctualBand.Presentation.Presenter;

    using JalsaTia.SolnoNex.Domain.Enumerates;
    using JalsaTia.SolnoNex.Presentation.Presenter;
    using JalsaTia.SolnoNex.Utility;
    using UnityEngine;
    using UniRx;
    using UniRx.Triggers;
    using UnityModule;
    using MusicName = JalsaTia.SolnoNex.Domain.Enumerates.MusicName;
    using Timeline = JalsaTia.SolnoNex.Domain.Enumerates.TimelineName;

    /// <summary>
    /// ポワミルクのController
    /// </summary>
    public class Controller : Controller<Controller, PourMilkPresenter, PourMilkPresenter.Factory>
    {
        /// <summary>
        /// Timeline played after a correct pour for each person. Father and Mother go on to
        /// ToggleContent, while Brother's pour plays Finish and ends the game. Any other person
        /// type makes the lookup throw.
        /// </summary>
        private static readonly Dictionary<PersonType, Timeline.PourMilk> TIMELINE_AFTER_POURED_MAP = new Dictionary<PersonType, Timeline.PourMilk>
        {
            { PersonType.Father, Timeline.PourMilk.ToggleContent },
            { PersonType.Mother, Timeline.PourMilk.ToggleContent },
            { PersonType.Brother, Timeline.PourMilk.Finish }
        };

        #region SerializeField

        [SerializeField]
        private AudioSource guidanceAudioSource;

        [SerializeField]
        private AudioSource failureSEAudioSource;

        [SerializeField]
        private AudioSource failureVoiceAudioSource;
        #endregion

        private AudioSource GuidanceAudioSource
        {
            get { return this.guidanceAudioSource; }
        }

        private AudioSource FailureSEAudioSource
        {
            get { return this.failureSEAudioSource; }
        }

        private AudioSource FailureVoiceAudioSource
        {
            get { return this.failureVoiceAudioSource; }
        }

        #region Lifecycle

        protected override void OnStart()
        {
            base.OnStart();

            // Kept off during the scene; ButtonPause.Resume turns it back on after the pause
            // dialog closes.
            Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.Instance.LogEventShow("pour_milk");

            this.Presenter.InitializeEvaluation();

            // SelectMany means person changes are voiced only after the start sequence has
            // emitted, so changes made before that stay silent.
            this.GetPresenter()
                .OnEndStartAsObservable()
                .SelectMany(this.GetPresenter().OnChangePersonAsObservable())
                .Subscribe(
                    personType =>
                    {
                        this.GuidanceAudioSource.clip = this.GetPresenter().GetGuidanceVoice();
                        this.GuidanceAudioSource.Play();
                    });

            // An overflow plays both the failure sound effect and the failure voice; Gauge resets
            // its bars on the same event.
            this.GetPresenter()
                .OnOverflowAsObservable()
                .Subscribe(
                    _ =>
                    {
                        this.FailureSEAudioSource.Play();
                        this.FailureVoiceAudioSource.Play();
                    });

            this.GetPresenter()
                .OnUnloadTutorialAsObservable()
                .Subscribe(
                    _ =>
                    {
                        this.GetPresenter()
                            .GetPlayableDirector(Timeline.PourMilk.ShowContent)
                            .Play();
                    })
                .AddTo(this);

            this.GetPresenter()
                .OnStopFillingCorrectlyAsObservable()
                .Subscribe(
                    _ =>
                    {
                        // Throws KeyNotFoundException for any person type missing from the map.
                        var timeline = Controller.TIMELINE_AFTER_POURED_MAP[this.GetPresenter().GetCurrentPersonType()];

                        // Stopping first rewinds the director, so a timeline that is still running
                        // restarts from its beginning instead of continuing.
                        this.GetPresenter()
                            .GetPlayableDirector(timeline)
                            .Stop();

                        this.GetPresenter()
                            .GetPlayableDirector(timeline)
                            .Play();
                    });

            this.GetPresenter()
                .GetPlayableDirector(Timeline.PourMilk.Finish)
                .OnBehaviourPlayAsObservable()
                .Subscribe(
                    _ =>
                    {
                        // The timer is paused when Finish begins, so the seconds read when Finish
                        // stops exclude the ending animation.
                        this.GetPresenter().PauseTimer();
                    });

            this.GetPresenter()
                .GetPlayableDirector(Timeline.PourMilk.Finish)
                .OnBehaviourStopAsObservable()
                .Subscribe(
                    _ =>
                    {
                        // The cast to long truncates the seconds, so 12.9 seconds is logged as 12.
                        FirebaseAnalytics.Instance.LogEventScore("pour_milk", (long)this.GetPresenter().GetSeconds());
                        this.GetPresenter().GameOver();
                    });

            // While ToggleContent plays, the game is put into the same toggled state the pause
            // button uses, and the behaviour stop below releases it.
            this.GetPresenter()
                .GetPlayableDirector(Timeline.PourMilk.ToggleContent)
                .OnGraphStartAsObservable()
                .Subscribe(
                    _ =>
                    {
                        this.GetPresenter().OnToggleStart();
                    });

            this.GetPresenter()
                .GetPlayableDirector(Timeline.PourMilk.ToggleContent)
                .OnBehaviourStopAsObservable()
                .Subscribe(
                    _ =>
                    {
                        this.GetPresenter().OnToggleFinish();
                    });

            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(
                    _ =>
                    {
                        this.GetPresenter().GameStart();
                    });

            // The game advances only when the trigger timeline's graph stops.
            this.GetPresenter()
                .GetPlayableDirector(Timeline.PourMilk.ToggleContent_ToggleTrigger)
                .OnGraphStopAsObservable()
                .Subscribe(
                    _ =>
                    {
                        this.GetPresenter().Proceed();
                    });

            // Runs after all subscriptions exist, so the tutorial-unload event that plays
            // ShowContent cannot be missed.
            this.Presenter.ShowTutorial();
            this.GetPresenter().PlayMusic(MusicName.Cook, isLoop: true, queue: true);
        }
        #endregion
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Ignores its argument: every view gets the same presenter from Controller.Instance, so
        /// this works only while a Controller exists.
        /// </summary>
        public static PourMilkPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
