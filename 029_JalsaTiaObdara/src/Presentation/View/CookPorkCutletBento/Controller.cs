/*
 * Runs the pork cutlet bento scene as a chain of timelines and food drops. Show starts it. The end
 * of each step readies the next food in the order Onion, Cutlet, Tare, Egg, and dropping that food
 * plays the step whose end readies the one after it. Dropping Egg plays Put4, whose end readies
 * nothing here. Separately, when the presenter reports the gauge full, Clear plays. ViewExtension
 * reads this controller's Instance to hand the same presenter to every view.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.Presenter;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using JalsaTia.Obdara.Utility;
using JalsaTia.Obdara.Application.Enumerate;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.FirebaseAnalytics;
using UnityModule;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    /// <summary>
    /// Sceneにアタッチしてコントローラーとして動かす
    /// </summary>
    public class Controller : Controller<Controller, CookPorkCutletBentoPresenter, CookPorkCutletBentoPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();

            // With multi-touch off, Unity reports only one touch, so the scene handles a single
            // finger at a time.
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Logs a show event whose name is the scene name passed through CamelToSnake.
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(SceneName.CookPorkCutletBento.ToString().CamelToSnake());

            Singleton<EventActivator>.Instance.Deactivate();

            this.GetPresenter().PlayMusic(Application.Enumerate.MusicName.Bgm3, true, true);

            // All six directors are looked up once and reused below. Every subscription is made
            // before Show is started, so Show's stop cannot be missed.
            var showPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Show);
            var putOnionPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Put1);
            var putCutletPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Put2_Show);
            var putTarePlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Put3_Show);
            var putEggPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Put4);
            var clearPlayableDirector = this.GetPresenter().GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Clear);

            // Each stop of a step's timeline readies the following food. For example, when Show
            // stops, Onion becomes ready. Put4 has no entry here, so nothing follows it.
            ReadyFoodOnEndPlayableDirector(showPlayableDirector, Application.Enumerate.CookPorkCutletBento.FoodType.Onion);
            ReadyFoodOnEndPlayableDirector(putOnionPlayableDirector, Application.Enumerate.CookPorkCutletBento.FoodType.Cutlet);
            ReadyFoodOnEndPlayableDirector(putCutletPlayableDirector, Application.Enumerate.CookPorkCutletBento.FoodType.Tare);
            ReadyFoodOnEndPlayableDirector(putTarePlayableDirector, Application.Enumerate.CookPorkCutletBento.FoodType.Egg);

            // Each drop of a food plays the timeline mapped to it. For example, dropping Cutlet
            // plays Put2_Show, whose stop then readies Tare.
            PlayPlayableDirectorOnDropFood(Application.Enumerate.CookPorkCutletBento.FoodType.Onion, putOnionPlayableDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.CookPorkCutletBento.FoodType.Cutlet, putCutletPlayableDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.CookPorkCutletBento.FoodType.Tare, putTarePlayableDirector);
            PlayPlayableDirectorOnDropFood(Application.Enumerate.CookPorkCutletBento.FoodType.Egg, putEggPlayableDirector);

            // Clear is driven by the gauge alone, not by any food step.
            this
                .GetPresenter()
                .OnGaugeMaxAsObservable()
                .Subscribe(_ => clearPlayableDirector.PlayWithLog(SceneName.CookPorkCutletBento))
                .AddTo(this);

            // スタート
            showPlayableDirector.PlayWithLog(SceneName.CookPorkCutletBento);
        }

        /// <summary>
        /// The subscription lasts for this object's lifetime, and the food is readied on every
        /// stop, so a replay of the same director readies it again.
        /// </summary>
        private void ReadyFoodOnEndPlayableDirector(
            UnityEngine.Playables.PlayableDirector playableDirector,
            JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento.FoodType foodType
        )
        {
            playableDirector
                .OnBehaviourStopAsObservable()
                .Subscribe(
                    _ => this.GetPresenter<IBentoFoodPresenter<JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento.FoodType>>().ReadyFood(foodType)
                )
                .AddTo(this);
        }

        /// <summary>
        /// Filters the shared drop stream down to one food type; the four calls each watch the same
        /// stream for their own type.
        /// </summary>
        private void PlayPlayableDirectorOnDropFood(
            JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento.FoodType foodType, UnityEngine.Playables.PlayableDirector playableDirector
        )
        {
            this.GetPresenter<IBentoFoodPresenter<JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento.FoodType>>()
                .OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType == foodType)
                .Subscribe(
                    _ => playableDirector.PlayWithLog(SceneName.CookPorkCutletBento)
                )
                .AddTo(this);
        }
    }
}
