/*
 * Runs the nori bento stacking scene as a chain of timelines driven by food drops. At start it
 * logs the scene, starts Bgm3 and plays the Show timeline. When each placement timeline stops, the
 * presenter readies the matching food, and dropping that food plays the next timeline, until
 * dropping FishFinger plays Clear. Clear's start fades the music out and its stop fades it back
 * in, and destroying the controller resets the volume. Every subscription is tied to this
 * component's lifetime with AddTo.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Utility;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using static JalsaTia.Obdara.Application.Enumerate.StackNoriBento;

namespace JalsaTia.Obdara.Presentation.View.StackNoriBento
{
    public class Controller : Controller<Controller, StackNoriBentoPresenter, StackNoriBentoPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            // マルチタップは不正解扱いで終了するので禁止する
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(SceneName.StackNoriBento.ToString().CamelToSnake());

            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Deactivate();

            this.GetPresenter().PlayMusic(MusicName.Bgm3, true);

            // Each director below serves both as the stop trigger for one food and as the play
            // target for the previous food's drop; for example, Put1 plays when Rice1 is dropped,
            // and its stop readies Rice2.
            var putRice1 = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Show);
            var putRice2 = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Put1);
            var putOkaka = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Put2);
            var putSeaweed = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Put3);
            var putPickles = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Put4);
            var putFishStick = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Put5);
            var putFishFinger = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Put6);
            var clear = this.GetPresenter().GetPlayableDirector(TimelineName.StackNoriBento.Clear);

            // Stop handlers are registered before putRice1 is played at the end of this method, so
            // the Show timeline's stop, which readies Rice1, is not missed.
            ReadyFoodOnEndPlayableDirector(putRice1, FoodType.Rice1);
            ReadyFoodOnEndPlayableDirector(putRice2, FoodType.Rice2);
            ReadyFoodOnEndPlayableDirector(putOkaka, FoodType.Okaka);
            ReadyFoodOnEndPlayableDirector(putSeaweed, FoodType.Seaweed);
            ReadyFoodOnEndPlayableDirector(putPickles, FoodType.Pickles);
            ReadyFoodOnEndPlayableDirector(putFishStick, FoodType.FishStick);
            ReadyFoodOnEndPlayableDirector(putFishFinger, FoodType.FishFinger);

            // Each subscription reacts only to drops of its own food type, so a drop of Rice1
            // plays Put1, while FishFinger, the last type, plays Clear instead of another
            // placement.
            PlayPlayableDirectorOnDropFood(FoodType.Rice1, putRice2);
            PlayPlayableDirectorOnDropFood(FoodType.Rice2, putOkaka);
            PlayPlayableDirectorOnDropFood(FoodType.Okaka, putSeaweed);
            PlayPlayableDirectorOnDropFood(FoodType.Seaweed, putPickles);
            PlayPlayableDirectorOnDropFood(FoodType.Pickles, putFishStick);
            PlayPlayableDirectorOnDropFood(FoodType.FishStick, putFishFinger);
            PlayPlayableDirectorOnDropFood(FoodType.FishFinger, clear);

            //正解ならBGMを下げる
            clear.OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    FadeoutBGM();
                })
                .AddTo(this);

            clear.OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    FadeinBGM();
                })
                .AddTo(this);

            // シーン開始演出
            putRice1.PlayWithLog(SceneName.StackNoriBento);
        }

        /// <summary>
        /// Subscribes so that when the given director stops, the presenter is told to ready the
        /// given food, reaching it through the IBentoFoodPresenter&lt;FoodType&gt; interface.
        /// </summary>
        private void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector, FoodType foodType)
        {
            playableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ => this.GetPresenter<IBentoFoodPresenter<FoodType>>().ReadyFood(foodType))
                .AddTo(this);
        }

        private void PlayPlayableDirectorOnDropFood(FoodType foodType, PlayableDirector playableDirector)
        {
            this.GetPresenter<IBentoFoodPresenter<FoodType>>().OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType == foodType)
                .Subscribe(_ =>
                {
                    playableDirector.PlayWithLog(SceneName.StackNoriBento);
                })
                .AddTo(this);
        }

        // BGMをじんわり消す
        private void FadeoutBGM()
        {
            // Fades volume from 1 to 0 with a duration argument of 3, slower than the fade-in's 1,
            // and pushes each emitted value straight to the presenter.
            ObservableTween.Tween(1F, 0F, 3F)
                .Subscribe(volume =>
                {
                    this.GetPresenter().SetVolume(volume);
                }).AddTo(this);
        }

        // BGMをじんわり戻す
        private void FadeinBGM()
        {
            ObservableTween.Tween(0F, 1F, 1F)
                .Subscribe(volume =>
                {
                    this.GetPresenter().SetVolume(volume);
                }).AddTo(this);
        }

        protected override void OnDestroy()
        {
            // Puts the volume back to 1 so a fade started by Clear does not leave it lowered once
            // the scene is destroyed.
            this.GetPresenter().SetVolume(1);
        }
    }
}
