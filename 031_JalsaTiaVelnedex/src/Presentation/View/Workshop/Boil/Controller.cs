/*
 * Drives the boil scene: it starts the presenter's scene, plays the looping title music, logs a
 * screen-show event and then reacts to presenter streams. Next-turn and correct-boil-state events
 * play clips from effectVoiceList on the object's AudioSource. The SelectableNetAsObservable flag
 * turns the shared EventActivator on when true and off when false. Multi-touch is disabled for the
 * scene.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UniRx;
using UnityEngine;
using UnityModule;


namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    using FirebaseAnalytics = JalsaTia.Velnedex.Utility.FirebaseAnalytics;

    /// <summary>製麺クリアシーンのControllerクラス</summary>
    public class Controller : Controller<Controller, BoilPresenter, BoilPresenter.Factory>
    {
        /// <summary>
        /// Assigned in the Inspector. Index 0 plays on each next turn and index 1 on each correct
        /// boil state, so the list needs at least two clips or indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [SerializeField] private List<AudioClip> effectVoiceList;

        private List<AudioClip> EffectVoiceList
        {
            get { return this.effectVoiceList; }
        }

        protected override void OnStart()
        {
            base.OnStart();

            this.GetPresenter().StartScene();
            this.GetPresenter().PlayMusic(MusicName.Title, true);

            FirebaseAnalytics.Instance.LogEventShow(
                sceneName: this.GetPresenter().AnalyticsSceneName
            );

            this
                .GetPresenter()
                .OnNextTurnAsObservable()
                .Subscribe(_ =>
                {
                    // Assigning a new clip and calling Play on the same AudioSource replaces
                    // whatever clip was playing.
                    var audioSource = GetComponent<AudioSource>();
                    audioSource.clip = this.EffectVoiceList[0];
                    audioSource.Play();
                })
                .AddTo(gameObject);

            // Two filtered subscriptions split the same boolean stream: true activates input and
            // false deactivates it. For example, the sequence true, false, true leaves input
            // active.
            this
                .GetPresenter()
                .SelectableNetAsObservable
                .Where(x => x)
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(gameObject);

            this
                .GetPresenter()
                .SelectableNetAsObservable
                .Where(x => !x)
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Deactivate();
                })
                .AddTo(gameObject);

            this
                .GetPresenter()
                .OnCorrectBoilStateAsObservable()
                .Subscribe(_ =>
                {
                    var audioSource = GetComponent<AudioSource>();
                    audioSource.clip = this.EffectVoiceList[1];
                    audioSource.Play();
                })
                .AddTo(gameObject);

            Input.multiTouchEnabled = false;
        }
    }
}
