/*
 * Runs the stir-fry vegetable bento stage as a chain of timelines driven by food drops. Show ends
 * and Rice1 becomes ready. Dropping Rice1 plays Put1, whose end readies Rice2. Dropping Rice2
 * plays Put2_ShowUI, whose end readies the stir-fry. Dropping the stir-fry plays Clear, which
 * fades the BGM out while it plays and back in when it stops. The ViewExtension at the end lets
 * every view in this namespace reach the presenter through the Controller singleton.
 */
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Core;
using CAFU.Timeline.Presentation.Controller;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Controller;
using CAFU.Music.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using JalsaTia.Obdara.Utility;
using UnityEngine.SceneManagement;
using JalsaTia.Common.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.StackStirFryVegetableBento
{
	public class Controller : Controller<Controller, StackStirFryVegetableBentoPresenter, StackStirFryVegetableBentoPresenter.Factory>
	{
		protected override void OnAwake()
		{
			base.OnAwake();
			//複数タッチはおにぎり化できてしまうので対策
			Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// Logs a show event for this scene, named by passing the enum name through
			// CamelToSnake.
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(SceneName.StackStirFryVegetableBento.ToString().CamelToSnake());

			Singleton<EventActivator>.Instance.Deactivate();

			this.GetPresenter().PlayMusic(MusicName.Bgm3);

			// Each director is fetched once and shared by the ready and drop wiring below, so each
			// timeline both starts and ends a step of the chain.
			var playableDirector_Show = this.GetPresenter().GetPlayableDirector(TimelineName.StackStirFryVegetableBento.Show);
			var playableDirector_1 = this.GetPresenter().GetPlayableDirector(TimelineName.StackStirFryVegetableBento.Put1);
			var playableDirector_2 = this.GetPresenter().GetPlayableDirector(TimelineName.StackStirFryVegetableBento.Put2_ShowUI);
			var playableDirector_Clear = this.GetPresenter().GetPlayableDirector(TimelineName.StackStirFryVegetableBento.Clear);

			//ごはんをUIに表示
			ReadyFoodOnEndPlayableDirector(playableDirector_Show, Application.Enumerate.StackStirFryVegetableBento.FoodType.Rice1);
			//ごはん全量表示
			ReadyFoodOnEndPlayableDirector(playableDirector_1, Application.Enumerate.StackStirFryVegetableBento.FoodType.Rice2);
			//やさいいため全量表示
			ReadyFoodOnEndPlayableDirector(playableDirector_2, Application.Enumerate.StackStirFryVegetableBento.FoodType.StirFryVegetable);

			//ごはんをドロップ処理
			PlayPlayableDirectorOnDropFood(Application.Enumerate.StackStirFryVegetableBento.FoodType.Rice1, playableDirector_1);
			//ごはんをドロップ処理
			PlayPlayableDirectorOnDropFood(Application.Enumerate.StackStirFryVegetableBento.FoodType.Rice2, playableDirector_2);
			//全て登場後にやさい炒めドロップ処理
			PlayPlayableDirectorOnDropFood(Application.Enumerate.StackStirFryVegetableBento.FoodType.StirFryVegetable, playableDirector_Clear);

			// Clear starts when the last food is dropped, and the music fades out for the length
			// of that animation.
			playableDirector_Clear.OnBehaviourPlayAsObservable()
				.Subscribe(_ =>
				{
					this.FadeoutBGM();
				})
				.AddTo(this);
			playableDirector_Clear.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					this.FadeinBGM();
				})
				.AddTo(this);

			// Show plays last, after all subscriptions exist, so its stop event can't pass before
			// the first food is readied.
			playableDirector_Show.PlayWithLog(SceneName.StackStirFryVegetableBento);
		}

		//エンド時にごはん表示準備
		private void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector, Application.Enumerate.StackStirFryVegetableBento.FoodType foodType)
		{
			playableDirector
				.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					// The same presenter is reached through its generic food interface, and
					// ReadyFood is handed the food type fixed for this director.
					this.GetPresenter<IBentoFoodPresenter<Application.Enumerate.StackStirFryVegetableBento.FoodType>>().ReadyFood(foodType);
				})
				.AddTo(this);
		}

		//食材をドロップしたらtimeline実行
		private void PlayPlayableDirectorOnDropFood(Application.Enumerate.StackStirFryVegetableBento.FoodType foodType, PlayableDirector playableDirector)
		{
			// Every drop event is filtered by food type, so each director reacts only to its own
			// food, and each matching drop plays it.
			this.GetPresenter<IBentoFoodPresenter<Application.Enumerate.StackStirFryVegetableBento.FoodType>>().OnDropFoodAsObservable()
				.Where(foodModel => foodModel.FoodType == foodType)
				.Subscribe(_ =>
				{
					playableDirector.PlayWithLog(SceneName.StackStirFryVegetableBento);
				})
				.AddTo(this);
		}

		private void FadeoutBGM()
		{
			// Tweens the volume from 1.0 to 0.0 over 3.0 seconds and passes each value to the
			// presenter.
			UniRx.ObservableTween.Tween(1.0f, 0.0f, 3.0f).Subscribe(volume => this.GetPresenter().SetVolume(volume)).AddTo(this);
		}

		private void FadeinBGM()
		{
			// Raises the volume back from 0.0 to 1.0, over a shorter 1.0 second.
			UniRx.ObservableTween.Tween(0.0f, 1.0f, 1.0f).Subscribe(volume => this.GetPresenter().SetVolume(volume)).AddTo(this);
		}

		protected override void OnDestroy()
		{
			// Puts the volume back to full in case the scene is torn down in the middle of a fade.
			this.GetPresenter().SetVolume(1.0f);
		}
	}

	public static class ViewExtension
	{
		/// <summary>
		/// Ignores which view calls it and always returns the presenter of the current Controller
		/// instance, so a Controller must exist before any view calls it.
		/// </summary>
		public static StackStirFryVegetableBentoPresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
