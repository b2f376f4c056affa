/*
 * Runs the chicken tatsuta bento cooking scene by chaining its three timelines through the
 * presenter. On start it logs the scene show, pauses events and starts the music. It then
 * subscribes its handlers before playing Show: when Show stops, the chicken tatsuta food is made
 * ready; dropping that food plays Ladleout; Ladleout starting plays the fry sound; and Clear
 * starting fades that sound out. Most subscriptions are tied to this component's lifetime with
 * AddTo.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Utility;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using FoodType = JalsaTia.Obdara.Application.Enumerate.CookChickenTatsutaBento.FoodType;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    public class Controller : Controller<Controller, CookChickenTatsutaBentoPresenter, CookChickenTatsutaBentoPresenter.Factory>
    {
        /// <summary>
        /// Fry sound source, assigned in the Inspector; the default initializer only silences the
        /// unassigned-field warning.
        /// </summary>
        [SerializeField] AudioSource fryAudioSource = default;

        AudioSource FryAudioSource {
            get { return fryAudioSource; }
        }
        
        protected override void OnAwake() {
            base.OnAwake();
            
            // This is a global Input setting, so Unity reports only one touch at a time; it stays
            // off after this scene unless other code turns it back on.
            Input.multiTouchEnabled = false;
        }
        
        protected override void OnStart() {
            base.OnStart();

            // Analytics
            {
                // The event name is the scene enum name, turned from camel case into snake case by
                // CamelToSnake.
                FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(SceneName.CookChickenTatsutaBento.ToString().CamelToSnake());
            }

            // イベント中断
            {
                Singleton<EventActivator>.Instance.Deactivate();
            }

            this.GetPresenter().PlayMusic(MusicName.Bgm3);
            
            PlayableDirector showPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>(TimelineName.CookChickenTatsutaBento.Show);
            PlayableDirector ladleoutPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>(TimelineName.CookChickenTatsutaBento.Ladleout);
            PlayableDirector clearPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookChickenTatsutaBento, TimelineEntity.CookChickenTatsutaBento>(TimelineName.CookChickenTatsutaBento.Clear);
            
            // チキン唐揚げのインジケーター点灯
            ReadyFoodOnEndPlayableDirector(showPlayableDirector, FoodType.ChickenTatsuta);

            // チキン唐揚げのドロップ時に再生
            PlayPlayableDirectorOnDropFood(FoodType.ChickenTatsuta, ladleoutPlayableDirector);

            // フライ音再生+フェイドアウト
            PlayFrySound(ladleoutPlayableDirector);
            FadeoutFrySound(clearPlayableDirector);

            // タイムライン再生
            showPlayableDirector.PlayWithLog(SceneName.CookChickenTatsutaBento);
        }

        /// <summary>
        /// Calls ReadyFood for the given food every time the director stops, not only the first
        /// time.
        /// </summary>
        void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector, FoodType foodType) {
            playableDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    this.GetPresenter<IBentoFoodPresenter<FoodType>>().ReadyFood(foodType);
                }).AddTo(this);
        }

        /// <summary>
        /// Keeps only the dropped food models whose FoodType matches, then plays the given
        /// director, so each matching drop replays it.
        /// </summary>
        void PlayPlayableDirectorOnDropFood(FoodType foodType, PlayableDirector playableDirector) {
            this.GetPresenter<IBentoFoodPresenter<FoodType>>().OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType == foodType)
                .Subscribe(_ => {
                    playableDirector.PlayWithLog(SceneName.CookChickenTatsutaBento);
                }).AddTo(this);
        }
        
        /// <summary>
        /// Restarts the fry AudioSource each time the director begins playing.
        /// </summary>
        void PlayFrySound(PlayableDirector playableDirector) {
            playableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ => {
                    FryAudioSource.Play();
                }).AddTo(this);
        }
        
        /// <summary>
        /// When the director starts, tweens the fry volume from 1 down to 0 over a duration of 1
        /// and then stops the source once the tween completes; the inner tween subscription is
        /// disposed with this component.
        /// </summary>
        void FadeoutFrySound(PlayableDirector playableDirector) {
            playableDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ => {
                    ObservableTween.Tween(1f, 0f, 1f, onCompleteTween: () => {
                        FryAudioSource.Stop();
                    })
                        .Subscribe(volume => {
                            FryAudioSource.volume = volume;
                        }).AddTo(this);
                });
        }
    }
}
