/*
 * Starts the GameClassroom scene: it activates input, logs the screen view, starts the game music
 * and scene, and wires the presenter's event streams. The first timer-over event finishes the
 * game. Word voice clips arrive on one stream and are stored in WordVoice. A separate play stream
 * calls PlayWord half a second later, so a clip must have arrived before a play event.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UnityEngine;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    /// <summary>
    /// GameClassroom 画面 Controller
    /// </summary>
    public class Controller : Controller<Controller, GameClassroomPresenter, GameClassroomPresenter.Factory>
    {
        AudioClip WordVoice { get; set; }

        protected override void OnStart()
        {
            base.OnStart();

            EventActivator.Instance.Activate();

            FirebaseAnalytics.Instance.LogEventShow("game_classroom",
                this.GetPresenter().GetSelectedPackType(), this.GetPresenter().GetSelectedWordModel().Type);

            this.GetPresenter().PlayMusic(MusicName.Game, true, true);

            this.GetPresenter().StartScene();

            // First() keeps FinishGame from running again if the timer-over stream emits more than
            // once.
            this.GetPresenter()
                .OnTimerOverAsObservable()
                .First()
                .Subscribe(_ => this.GetPresenter().FinishGame())
                .AddTo(this);

            this.GetPresenter().SetupRecording();

            this.GetPresenter()
                .OnReadyWordVoiceAsObservable()
                .Subscribe(audioClip => WordVoice = audioClip);

            this.GetPresenter()
                .OnPlayWordVoiceAsObservable()
                .Delay(TimeSpan.FromSeconds(0.5d))
                .Subscribe(_ => PlayWord());
        }

        void PlayWord()
        {
            // A fresh AudioSource per play lets overlapping plays each finish. The timer removes
            // it after the clip's length; for example, a 1.2 s clip's source is destroyed 1.2 s
            // after it starts.
            var audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.clip = WordVoice;
            audioSource.Play();
            
            Observable.Timer(TimeSpan.FromSeconds(WordVoice.length))
                .Subscribe(_ =>
                {
                    Destroy(audioSource);
                });
        }
    }
}
