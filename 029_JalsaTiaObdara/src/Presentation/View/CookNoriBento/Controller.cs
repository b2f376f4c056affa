/*
 * Drives the nori bento scene as a short relay of timelines and food drops. After logging the
 * scene show and starting the music, it fetches four timelines. Show stopping readies FishFinger,
 * and dropping FishFinger plays Put. Put stopping readies FishStick, and dropping FishStick plays
 * Ladleout. The fry sound starts when Put plays and fades out when Clear plays. Everything is
 * wired before Show plays, so no stop or drop is missed.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JetBrains.Annotations;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.StackBento;
using JalsaTia.Obdara.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;
using Enumerate = JalsaTia.Obdara.Application.Enumerate;
using Entity = JalsaTia.Obdara.Data.Entity;

namespace JalsaTia.Obdara.Presentation.View.CookNoriBento
{
    public class Controller : Controller<
        Controller,
        CookNoriBentoPresenter,
        CookNoriBentoPresenter.Factory
        >
    {
        // Serialize Field ---------------------------------------------------------------------------------------------
        [SerializeField]
        AudioSource fryAudioSource;

        // Property ------------------------------------------------------------------------------------------------
        AudioSource FryAudioSource => fryAudioSource;


        // Unity Message -------------------------------------------------------------------------------------
        protected override void OnAwake()
        {
            base.OnAwake();
            // Set in Awake, ahead of the Start wiring, so only one touch at a time is reported in
            // this scene.
            Input.multiTouchEnabled = false;
        }


        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(Enumerate.SceneName.CookNoriBento.ToString().CamelToSnake());
            Singleton<EventActivator>.Instance.Deactivate();
            this.GetPresenter().PlayMusic(Enumerate.MusicName.Bgm3);

            var fryPutDropPlayableDirector = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookNoriBento.Show);
            // Put is the only fry timeline here. It both readies the second piece and starts the
            // fry sound.
            var fryPlayableDirector = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookNoriBento.Put);
            var ladleOutPayableDirector = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookNoriBento.Ladleout);
            var clearPlayableDirector = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookNoriBento.Clear);

            // Show readies FishFinger and Put readies FishStick, each when its timeline stops.
            ReadyFoodOnEndPlayableDirector(fryPutDropPlayableDirector, Enumerate.CookNoriBento.FoodType.FishFinger);
            ReadyFoodOnEndPlayableDirector(fryPlayableDirector, Enumerate.CookNoriBento.FoodType.FishStick);

            // Dropping FishFinger plays Put, whose stop readies FishStick. Dropping FishStick
            // plays Ladleout, which ends the chain.
            PlayPlayableDirectorOnDropFood(Enumerate.CookNoriBento.FoodType.FishFinger, fryPlayableDirector);
            PlayPlayableDirectorOnDropFood(Enumerate.CookNoriBento.FoodType.FishStick, ladleOutPayableDirector);

            PlayFrySound(fryPlayableDirector);
            FadeoutFrySound(clearPlayableDirector);

            // Started only after all subscriptions exist, so its stop event reaches
            // ReadyFoodOnEndPlayableDirector.
            fryPutDropPlayableDirector.PlayWithLog(Enumerate.SceneName.CookNoriBento);
        }


        // Private Method ------------------------------------------------------------------------------------
        void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector, Enumerate.CookNoriBento.FoodType foodType)
        {
            playableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter<IBentoFoodPresenter<Enumerate.CookNoriBento.FoodType>>().ReadyFood(foodType);
                })
                .AddTo(this);
        }


        void PlayPlayableDirectorOnDropFood(Enumerate.CookNoriBento.FoodType foodType, [NotNull] PlayableDirector playableDirector)
        {
            // Only drops of the given type pass the filter, and every matching drop plays the
            // timeline again.
            this.GetPresenter<IBentoFoodPresenter<Enumerate.CookNoriBento.FoodType>>()
                .OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType == foodType)
                .Subscribe(_ =>
                {
                    playableDirector.PlayWithLog(Enumerate.SceneName.CookNoriBento);
                })
                .AddTo(this);
        }


        void PlayFrySound(PlayableDirector playableDirector)
        {
            playableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    FryAudioSource.Play();
                })
                .AddTo(this);
        }


        void FadeoutFrySound(PlayableDirector playableDirector)
        {
            playableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    // Fades the volume from 1 to 0 linearly with no loop, then stops the source in
                    // the completion callback. The volume is not reset afterwards.
                    ObservableTween.Tween(1f, 0f, 1f, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None,
                        () =>
                        {
                            FryAudioSource.Stop();
                        })
                        .Subscribe(volume =>
                        {
                            FryAudioSource.volume = volume;
                        })
                        .AddTo(this);
                });
        }
    }
}
