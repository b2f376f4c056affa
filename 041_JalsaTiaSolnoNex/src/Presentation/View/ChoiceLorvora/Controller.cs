/*
 * Drives the lorvora choice scene: after the base start it deactivates the shared EventActivator,
 * logs a screen view, and wires presenter streams to sounds, analytics and Timeline playback, then
 * starts the scene and its music. Each person change plays that person's guidance voice and, half
 * a second later, a slide sound. Correct and incorrect picks log a tap and play their sound, with
 * a focus sound one second after a correct pick. Toggles replay the Toggle timeline for every
 * person but Brother, whose toggle plays the Finish timeline and ends the scene when it stops.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.SolnoNex.Presentation.View.ChoiceLorvora
{
    /// <summary>
    /// Scene controller typed to ChoiceLorvoraPresenter; the base Controller supplies the OnStart
    /// hook and the Instance and Presenter members that ViewExtension reads.
    /// </summary>
    public class Controller : Controller<Controller, ChoiceLorvoraPresenter, ChoiceLorvoraPresenter.Factory>
    {
        // 案内音声の AudioSource.
        [SerializeField]
        private AudioSource guidanceAudioSource;

        // SE の AudioSource.
        [SerializeField]
        private AudioSource seAudioSource;
        
        /// <summary>
        /// 正解時の効果音の AudioClip.
        /// </summary>
        [SerializeField]
        private AudioClip seCorrect;
        
        /// <summary>
        /// 不正解時の効果音の AudioClip.
        /// </summary>
        [SerializeField]
        private AudioClip seIncorrect;
        
        /// <summary>
        /// フォーカス時の効果音の AudioClip.
        /// </summary>
        [SerializeField]
        private AudioClip seFocus;
        
        /// <summary>
        /// スライド時の効果音の AudioClip.
        /// </summary>
        [SerializeField]
        private AudioClip seSlide;
        
        // 案内音声の AudioSource の getter.
        private AudioSource GuidanceAudioSource => this.guidanceAudioSource;
        
        // SE の AudioSource の getter.
        private AudioSource SEAudioSource => this.seAudioSource;

        // 正解時の効果音の AudioClip の getter.
        private AudioClip SECorrect => this.seCorrect;
        
        // 不正解時の効果音の AudioClip の getter.
        private AudioClip SEIncorrect => this.seIncorrect;
        
        // フォーカス時の効果音の AudioClip の getter.
        private AudioClip SEFocus => this.seFocus;
        
        // スライド時の効果音の AudioClip の getter.
        private AudioClip SESlide => this.seSlide;

        protected override void OnStart()
        {
            // Called first so the base setup runs before any presenter stream below is subscribed.
            base.OnStart();

            Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.Instance.LogEventShow("choice_lorvora");

            // When the Hide timeline's control time stops, the presenter moves on with Proceed.
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.ChoiceLorvora.Hide)
                .OnControlTimeStopAsObservable()
                .Subscribe(_ => 
                    this.GetPresenter().Proceed()
                );

            // 話し手が変わった時に、対象人物の声を再生する.
            this.GetPresenter()
                .OnChangePersonAsObservable()
                .Subscribe(personType =>
                {
                    // The clip comes from the presenter's current guidance voice rather than from
                    // personType, and assigning it before Play replaces any voice still playing on
                    // this source.
                    this.GuidanceAudioSource.clip = this.GetPresenter().GetGuidanceVoice();
                    this.GuidanceAudioSource.Play();
                });

            this.GetPresenter()
                .OnCorrectLorvoraSelectedAsObservable()
                .Subscribe(_ =>
                {
                    // The tap carries the current person's type in lower case, e.g.
                    // PersonType.Brother becomes "brother".
                    FirebaseAnalytics.Instance.LogEventTap("choice_lorvora",
                        "lorvora_correct",
                        new FirebaseAnalytics.Parameter("person_type",
                            this.GetPresenter().GetCurrentPersonModel().PersonType.ToString().ToLower())
                    );

                    // Correct, incorrect, focus and slide sounds all share one SE AudioSource, so
                    // each Play cuts off any effect still sounding.
                    this.SEAudioSource.clip = this.SECorrect;
                    
                    this.SEAudioSource.Play();
                });
            
            // Mirrors the correct branch with the lorvora_incorrect event and the incorrect sound.
            this.GetPresenter()
                .OnIncorrectLorvoraSelectedAsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("choice_lorvora",
                        "lorvora_incorrect",
                        new FirebaseAnalytics.Parameter("person_type",
                            this.GetPresenter().GetCurrentPersonModel().PersonType.ToString().ToLower())
                    );

                    this.SEAudioSource.clip = this.SEIncorrect;
                    
                    this.SEAudioSource.Play();
                });
            
            // A second subscription to the correct stream, delayed one second, plays the focus
            // sound after the correct sound has started.
            this.GetPresenter()
                .OnCorrectLorvoraSelectedAsObservable()
                .Delay(TimeSpan.FromSeconds(1f))
                .Subscribe(_ =>
                {   
                    this.SEAudioSource.clip = this.SEFocus;
                    
                    this.SEAudioSource.Play();
                });
            
            // Half a second after each person change the slide sound plays; the guidance voice
            // started at the change uses its own AudioSource, so it is not cut off.
            this.GetPresenter()
                .OnChangePersonAsObservable()
                .Delay(TimeSpan.FromSeconds(.5f))
                .Subscribe(_ =>
                {
                    this.SEAudioSource.clip = this.SESlide;
                    
                    this.SEAudioSource.Play();
                });
            
            // Toggles are split by person type: every person but Brother replays the Toggle
            // timeline.
            this.GetPresenter()
                .OnToggleAsObservable()
                .Where(personType => personType != PersonType.Brother)
                .Subscribe(_ =>
                {
                    // Stopping before playing makes the Toggle timeline start again from the
                    // beginning even while a previous toggle is still running.
                    this.GetPresenter().GetPlayableDirector(TimelineName.ChoiceLorvora.Toggle).Stop();
                    this.GetPresenter().GetPlayableDirector(TimelineName.ChoiceLorvora.Toggle).Play();
                });

            this.GetPresenter()
                .OnToggleAsObservable()
                .Where(personType => personType == PersonType.Brother)
                .Subscribe(_ =>
                {
                    // Brother's toggle ends the scene: the stop handler is attached before Play,
                    // so the end of the Finish graph calls FinishScene.
                    this.GetPresenter()
                        .GetPlayableDirector(TimelineName.ChoiceLorvora.Finish)
                        .OnGraphStopAsObservable()
                        .Subscribe(__ => this.GetPresenter().FinishScene());
                    
                    this.GetPresenter().GetPlayableDirector(TimelineName.ChoiceLorvora.Finish).RebuildGraph();
                    this.GetPresenter().GetPlayableDirector(TimelineName.ChoiceLorvora.Finish).Play();
                });

            // StartScene is called only after every subscription is in place, so events raised
            // once the scene runs already have listeners.
            this.GetPresenter().StartScene();

            this.GetPresenter().PlayMusic(MusicName.Cook, true);
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Ignores its view argument and returns the ChoiceLorvora Controller instance's presenter,
        /// so every view in this namespace shares one presenter.
        /// </summary>
        public static ChoiceLorvoraPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
