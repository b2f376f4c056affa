/*
 * Drives the StackChickenTatsutaBento scene as a chain of timelines and food drops. After the Show
 * timeline stops, the presenter readies Rice1. Dropping Rice1 plays Put1, whose stop readies
 * Rice2, and the chain continues through Tare, whose drop plays the Clear timeline. While Clear
 * plays the BGM volume fades out, and it fades back in when Clear stops. Every subscription is
 * tied to this component with AddTo, and all of them exist before Show is started.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;

namespace JalsaTia.Obdara.Presentation.View.StackChickenTatsutaBento {
    public class Controller : Controller<Controller, StackChickenTatsutaBentoPresenter, StackChickenTatsutaBentoPresenter.Factory> {
        protected override void OnAwake() {
            base.OnAwake();
            // Unity then reports only a single touch at a time; the setting is global and is not
            // reset here.
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart() {
            base.OnStart();

            var presenter = this.GetPresenter();

            // Logs a show event named after the scene, converted from CamelCase to snake case.
            FirebaseAnalytics.Instance.LogEventShow(SceneName.StackChickenTatsutaBento.ToString().CamelToSnake());

            EventActivator.Instance.Deactivate();

            presenter.PlayMusic(MusicName.Bgm3, true, true);

            var showDirector = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Show);
            var rice1Director = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Put1);
            var rice2Director = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Put2_ShowUI);
            var pastaDirector = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Put3_ShowUI);
            var friedChickenTatsutaDirector = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Put4);
            var potatoDirector = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Put5);
            var picklesDirector = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Put6_ShowUI);
            var oroshiDirector = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Put7);
            // Named after the last food, but this is the Clear timeline that ButtonMenu and
            // ButtonNext also watch.
            var tareDirector = presenter.GetPlayableDirector(TimelineName.StackChickenTatsutaBento.Clear);
            
            // Each timeline's stop readies the next food: Show readies Rice1, Put1 readies Rice2,
            // and Put7 readies Tare.
            ReadyFoodOnEndPlayableDirector(showDirector, Application.Enumerate.StackChickenTatsutaBento.FoodType.Rice1);
            ReadyFoodOnEndPlayableDirector(rice1Director, Application.Enumerate.StackChickenTatsutaBento.FoodType.Rice2);
            ReadyFoodOnEndPlayableDirector(rice2Director, Application.Enumerate.StackChickenTatsutaBento.FoodType.Pasta);
            ReadyFoodOnEndPlayableDirector(pastaDirector, Application.Enumerate.StackChickenTatsutaBento.FoodType.FriedChickenTatsuta);
            ReadyFoodOnEndPlayableDirector(friedChickenTatsutaDirector, Application.Enumerate.StackChickenTatsutaBento.FoodType.Potato);
            ReadyFoodOnEndPlayableDirector(potatoDirector, Application.Enumerate.StackChickenTatsutaBento.FoodType.Pickles);
            ReadyFoodOnEndPlayableDirector(picklesDirector, Application.Enumerate.StackChickenTatsutaBento.FoodType.Oroshi);
            ReadyFoodOnEndPlayableDirector(oroshiDirector, Application.Enumerate.StackChickenTatsutaBento.FoodType.Tare);

            // Each drop plays that food's placing timeline, and Tare's drop plays Clear.
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.Rice1, rice1Director);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.Rice2, rice2Director);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.Pasta, pastaDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.FriedChickenTatsuta, friedChickenTatsutaDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.Potato, potatoDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.Pickles, picklesDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.Oroshi, oroshiDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType.Tare, tareDirector);
            
            tareDirector.OnBehaviourPlayAsObservable().Subscribe(_ => this.FadeoutBGM()).AddTo(this);
            tareDirector.OnBehaviourStopAsObservable().Subscribe(_ => this.FadeinBGM()).AddTo(this);
            
            // Started last so that every stop and drop subscription above already exists when Show
            // runs.
            showDirector.PlayWithLog(SceneName.StackChickenTatsutaBento);
        }

        private void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector, Application.Enumerate.StackChickenTatsutaBento.FoodType foodType) {
            playableDirector.OnBehaviourStopAsObservable().Subscribe(_ => {
                // The presenter is fetched on each stop through its IBentoFoodPresenter interface
                // rather than captured.
                this.GetPresenter<IBentoFoodPresenter<Application.Enumerate.StackChickenTatsutaBento.FoodType>>().ReadyFood(foodType);
            }).AddTo(this);
        }

        private void PlayPlayableDirectorOnDropFood(Application.Enumerate.StackChickenTatsutaBento.FoodType foodType, PlayableDirector playableDirector) {
            // Every drop whose FoodType matches replays the director; the filter checks only the
            // type, not whether that food was readied.
            this.GetPresenter<IBentoFoodPresenter<Application.Enumerate.StackChickenTatsutaBento.FoodType>>().OnDropFoodAsObservable().Where(foodModel => foodModel.FoodType == foodType).Subscribe(_ => playableDirector.PlayWithLog(SceneName.StackChickenTatsutaBento)).AddTo(this);
        }

        private void FadeoutBGM() {
            // Tweens the volume from 1 down to 0 and applies each intermediate value through the
            // presenter; the third argument is 3f here against 1f in FadeinBGM.
            ObservableTween.Tween(1f, 0f, 3f).Subscribe(volume => {
                this.GetPresenter().SetVolume(volume);
            }).AddTo(this);
        }
        
        private void FadeinBGM() {
            ObservableTween.Tween(0f, 1f, 1f).Subscribe(volume => {
                this.GetPresenter().SetVolume(volume);
            }).AddTo(this);
        }
        
        protected override void OnDestroy() {
            // Restores full volume when this object is destroyed, so a fade left at a lower level
            // does not persist.
            this.GetPresenter().SetVolume(1f);
        }
    }
}
