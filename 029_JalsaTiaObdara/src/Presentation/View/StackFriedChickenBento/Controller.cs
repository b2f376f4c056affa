/*
 * Runs the fried-chicken bento stacking scene as a chain of timelines driven by food drops. On
 * start it plays the BGM, logs a screen-view event and fetches ten PlayableDirectors from the
 * presenter. Two sets of subscriptions link them: a director's stop readies the next food, and a
 * drop of that food plays the next director. Pickles is the last food, and dropping it plays
 * Clear, which fades the BGM out and back in. All subscriptions are made before the Show timeline
 * is played, so its first stop is not missed.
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
using JalsaTia.Obdara.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;

namespace JalsaTia.Obdara.Presentation.View.StackFriedChickenBento
{
    /// <summary>
    /// かさねる！からあげしまった弁当の画面制御
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, StackFriedChickenBentoPresenter, StackFriedChickenBentoPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            // アプリ実行中に限りマルチタッチを無効にする
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Logs a screen-view analytics event keyed by the scene name after converting it with
            // CamelToSnake, once each time this controller starts.
            FirebaseAnalytics.Instance.LogEventShow(
                SceneName.StackFriedChickenBento.ToString().CamelToSnake()
            );

            Singleton<EventActivator>.Instance.Deactivate();

            // 始め
            this.GetPresenter().PlayMusic(MusicName.Bgm3);
            // Each timeline is fetched once here, and the same instances are shared by the stop
            // subscriptions and the drop subscriptions below.
            var showPlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Show);
            var putRice1PlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put1);
            var putRice2PlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put2_ShowUI);
            var pastaPlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put3_ShowUI);
            var chicken1PlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put4);
            var chicken2PlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put5);
            var chicken3PlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put6);
            var chicken4PlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put7);
            var potatoPlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Put8);

            var clearPlayableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.StackFriedChickenBento.Clear);

            // The pairs here are shifted one step against the drop pairs below: Show ending
            // readies Rice1, Put1 ending readies Rice2, and so on until Put8 ending readies
            // Pickles.
            this.ReadyFoodOnEndPlayableDirector(showPlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Rice1);
            this.ReadyFoodOnEndPlayableDirector(putRice1PlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Rice2);
            this.ReadyFoodOnEndPlayableDirector(putRice2PlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Pasta);
            this.ReadyFoodOnEndPlayableDirector(pastaPlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Chicken1);
            this.ReadyFoodOnEndPlayableDirector(chicken1PlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Chicken2);
            this.ReadyFoodOnEndPlayableDirector(chicken2PlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Chicken3);
            this.ReadyFoodOnEndPlayableDirector(chicken3PlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Chicken4);
            this.ReadyFoodOnEndPlayableDirector(chicken4PlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Potato);
            this.ReadyFoodOnEndPlayableDirector(potatoPlayableDirector, Application.Enumerate.StackFriedChickenBento.FoodType.Pickles);

            // Together with the stop pairs this forms a loop: drop Rice1, Put1 plays, Put1 stops,
            // Rice2 is readied, drop Rice2, Put2_ShowUI plays, and so on; Pickles plays Clear
            // instead of a Put timeline.
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Rice1, putRice1PlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Rice2, putRice2PlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Pasta, pastaPlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Chicken1, chicken1PlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Chicken2, chicken2PlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Chicken3, chicken3PlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Chicken4, chicken4PlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Potato, potatoPlayableDirector);
            this.PlayPlayableDirectorOnDropFood(Application.Enumerate.StackFriedChickenBento.FoodType.Pickles, clearPlayableDirector);

            // While Clear plays the BGM fades out, and when Clear stops it fades back in; both
            // fades go through the presenter's SetVolume.
            clearPlayableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ => this.FadeoutBGM())
                .AddTo(this);

            clearPlayableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ => this.FadeinBGM())
                .AddTo(this);

            // タイムライン、開始！
            showPlayableDirector
                .PlayWithLog(SceneName.StackFriedChickenBento);
        }

        /// <summary>
        /// PlayableDirectorが終了したら、FoodTypeの食材を完成状態に切り替える準備をする。
        /// </summary>
        /// <param name="playableDirector">PlayableDirector</param>
        /// <param name="foodType">FoodType</param>
        private void ReadyFoodOnEndPlayableDirector(
            PlayableDirector playableDirector,
            Application.Enumerate.StackFriedChickenBento.FoodType foodType
        )
        {
            // The subscription lasts as long as the controller through AddTo(this); a director
            // that stops more than once calls ReadyFood each time with the same foodType.
            playableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().ReadyFood(foodType);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 食材に対応したPlayableDirectorを再生する
        /// </summary>
        /// <param name="foodType">食材</param>
        /// <param name="playableDirector">PlayableDirector</param>
        private void PlayPlayableDirectorOnDropFood(
            Application.Enumerate.StackFriedChickenBento.FoodType foodType,
            PlayableDirector playableDirector
        )
        {
            // Filters the presenter's shared drop stream down to one FoodType, so each call makes
            // an independent listener; a drop of a type with no listener plays nothing.
            this.GetPresenter().OnDropFoodAsObservable()
               .Where(foodModel => foodModel.FoodType == foodType)
               .Subscribe(_ =>
               {
                   playableDirector
                       .PlayWithLog(SceneName.StackFriedChickenBento);
               })
               .AddTo(this);
        }

        /// <summary>
        /// BGM（MusicName.Bgm3）をフェードアウトする
        /// </summary>
        private void FadeoutBGM()
        {
            // A linear tween from 1 to 0 over 3 seconds pushes each value to SetVolume; at 1.5 s,
            // for example, the volume is 0.5. AddTo(this) ends the tween if the controller is
            // destroyed first.
            ObservableTween.Tween(1f, 0f, 3.0f, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None)
                .Subscribe(volume => this.GetPresenter().SetVolume(volume))
                .AddTo(this);
        }

        /// <summary>
        /// BGM（MusicName.Bgm3）をフェードインする
        /// </summary>
        private void FadeinBGM()
        {
            // The reverse tween is shorter, going from 0 to 1 over 1 second, so at 0.5 s the
            // volume is 0.5.
            ObservableTween.Tween(0f, 1f, 1.0f, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None)
                .Subscribe(volume => this.GetPresenter().SetVolume(volume))
                .AddTo(this);
        }

        protected override void OnDestroy()
        {
            // Puts the volume back to full so that a fade-out which finished or was cut off does
            // not leave the BGM at a low level.
            this.GetPresenter().SetVolume(1f);
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is not used: any IView resolves to the presenter of the current
        /// Controller.Instance, so the call needs this scene's controller to exist.
        /// </summary>
        public static StackFriedChickenBentoPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
