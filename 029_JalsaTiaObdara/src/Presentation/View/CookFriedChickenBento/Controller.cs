/*
 * Drives the fried chicken bento scene as a relay of timelines and food drops. On start it logs
 * the scene show, starts the background music and fetches six timelines from the presenter. It
 * then wires them so that a stopping timeline readies the next fried chicken, and dropping that
 * piece plays the following timeline. The chain runs Show, Put1, Put2 and Put3, and ends with
 * Ladleout after the fourth piece. The fry sound starts with Put1 and fades out when Clear plays.
 * All wiring happens before Show is played.
 */
using System;
using System.Linq;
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

namespace JalsaTia.Obdara.Presentation.View.CookFriedChickenBento
{
    public class Controller : Controller<
        Controller,
        CookFriedChickenBentoPresenter,
        CookFriedChickenBentoPresenter.Factory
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
            // Set in Awake, before any Start subscriptions exist, so Unity reports at most one
            // touch at a time for the whole scene.
            Input.multiTouchEnabled = false;
        }


        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(Enumerate.SceneName.CookFriedChickenBento.ToString().CamelToSnake());
            Singleton<EventActivator>.Instance.Deactivate();
            this.GetPresenter().PlayMusic(Enumerate.MusicName.Bgm3);

            // Each call looks up a timeline by name. Ladleout and Clear are fetched here only so
            // their events can be wired below; this controller never plays them itself.
            var fryPutDropPlayableDirector = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Show);
            var fryPlayableDirector1 = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Put1);
            var fryPlayableDirector2 = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Put2);
            var fryPlayableDirector3 = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Put3);
            var ladleOutPayableDirector = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Ladleout);
            var clearPlayableDirector = this.GetPresenter().GetPlayableDirector(Enumerate.TimelineName.CookFriedChickenBento.Clear);

            // When a timeline stops, the next piece becomes ready. Show readies FriedChicken1,
            // Put1 readies FriedChicken2, Put2 readies FriedChicken3 and Put3 readies
            // FriedChicken4.
            ReadyFoodOnEndPlayableDirector(fryPutDropPlayableDirector, Enumerate.CookFriedChickenBento.FoodType.FriedChicken1);
            ReadyFoodOnEndPlayableDirector(fryPlayableDirector1, Enumerate.CookFriedChickenBento.FoodType.FriedChicken2);
            ReadyFoodOnEndPlayableDirector(fryPlayableDirector2, Enumerate.CookFriedChickenBento.FoodType.FriedChicken3);
            ReadyFoodOnEndPlayableDirector(fryPlayableDirector3, Enumerate.CookFriedChickenBento.FoodType.FriedChicken4);

            // Dropping a piece plays the timeline that readies the next piece. For example,
            // dropping FriedChicken2 plays Put2, and Put2 stopping then readies FriedChicken3.
            // Dropping FriedChicken4 plays Ladleout instead, which ends the chain.
            PlayPlayableDirectorOnDropFood(Enumerate.CookFriedChickenBento.FoodType.FriedChicken1, fryPlayableDirector1);
            PlayPlayableDirectorOnDropFood(Enumerate.CookFriedChickenBento.FoodType.FriedChicken2, fryPlayableDirector2);
            PlayPlayableDirectorOnDropFood(Enumerate.CookFriedChickenBento.FoodType.FriedChicken3, fryPlayableDirector3);
            PlayPlayableDirectorOnDropFood(Enumerate.CookFriedChickenBento.FoodType.FriedChicken4, ladleOutPayableDirector);

            // Only Put1 is passed here, so the sound starts once with the first fry timeline; Put2
            // and Put3 do not restart it.
            PlayFrySound(fryPlayableDirector1);
            FadeoutFrySound(clearPlayableDirector);

            // Played last so that every stop and drop subscription above already exists when Show
            // starts and later stops.
            fryPutDropPlayableDirector.PlayWithLog(Enumerate.SceneName.CookFriedChickenBento);
        }


        // Private Method ------------------------------------------------------------------------------------
        void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector, Enumerate.CookFriedChickenBento.FoodType foodType)
        {
            // The subscription reacts to every stop of this timeline and is disposed together with
            // this component through AddTo.
            playableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter<IBentoFoodPresenter<Enumerate.CookFriedChickenBento.FoodType>>().ReadyFood(foodType);
                })
                .AddTo(this);
        }


        void PlayPlayableDirectorOnDropFood(Enumerate.CookFriedChickenBento.FoodType foodType, [NotNull] PlayableDirector playableDirector)
        {
            // Filters the presenter's drop stream down to one food type, so each subscriber reacts
            // only to its own piece. If the stream emits the same type again, the timeline plays
            // again.
            this.GetPresenter<IBentoFoodPresenter<Enumerate.CookFriedChickenBento.FoodType>>()
                .OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType == foodType)
                .Subscribe(_ =>
                {
                    playableDirector.PlayWithLog(Enumerate.SceneName.CookFriedChickenBento);
                })
                .AddTo(this);
        }


        void PlayFrySound(PlayableDirector playableDirector)
        {
            playableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ => 
                {
                    // Uses the serialized fryAudioSource, which must be assigned in the Inspector.
                    FryAudioSource.Play();
                })
                .AddTo(this);
        }


        void FadeoutFrySound(PlayableDirector playableDirector)
        {
            playableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    // Tweens a value from 1 to 0 linearly, without looping, and writes each step
                    // into the volume. The completion callback then stops the source. Nothing here
                    // restores the volume afterwards, so it stays at 0.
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
