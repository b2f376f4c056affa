/*
 * Runs the stir-fry vegetable bento scene as a relay of timelines and ingredient drops. At start
 * it logs the scene view and queues background music. It then links each timeline's stop to
 * readying an ingredient, and each ingredient drop to playing the next timeline. Last, it plays
 * Show to start the chain. Stir-frying timelines play whenever the presenter reports a threshold,
 * and the model picks which timeline. ViewExtension gives every view in this scene the same
 * presenter.
 */
namespace JalsaTia.Obdara.Presentation.View.CookStirFryVegetableBento
{
	using UniRx;
	using UniRx.Triggers;
	using UnityEngine;
	using UnityEngine.Playables;
	using UnityModule;
	using CAFU.Music.Presentation.Presenter;
	using CAFU.Core.Presentation.View;
	using CAFU.Timeline.Presentation.Presenter;
	using JalsaTia.Common.FirebaseAnalytics.Utility;
	using JalsaTia.Obdara.Application.Enumerate;
	using JalsaTia.Obdara.Utility;
	using JalsaTia.Obdara.Data.Entity;
	using JalsaTia.Obdara.Domain.Model;
	using JalsaTia.Obdara.Presentation.Presenter;
	using FoodType = JalsaTia.Obdara.Application.Enumerate.CookStirFryVegetableBento.FoodType;

	/// <summary>
	/// [やさいいためべんとう]contoller
	/// </summary>
	public class Controller : Controller<Controller, CookStirFryVegetableBentoPresenter, CookStirFryVegetableBentoPresenter.Factory>
	{
		/// <summary>
		/// 最初に一度だけ呼ばれる
		/// </summary>
		protected override void OnAwake()
		{
			// Base setup runs first. Input.multiTouchEnabled is a global setting, so it stays off
			// after this scene unless other code turns it back on.
			base.OnAwake();

			// 誤ってピンチイン/ピンチアウトしてしまうのを防ぐ
			Input.multiTouchEnabled = false;
		}


		/// <summary>
		/// bloomの様にStart直前で実行したい処理はOnStartで実行する
		/// OnAwake,OnStartは1回だけ呼ばれる
		/// OnAwake→OnStart
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();

			// Firebase Analyticsのログ
			FirebaseAnalytics<JalsaTia.Obdara.Application.FirebaseAnalytics>.Instance.LogEventShow(SceneName.CookStirFryVegetableBento.ToString().CamelToSnake());

			// 生成したパビリオンの無効化
			EventActivator.Instance.Deactivate();

			// BGM再生
			this.GetPresenter().PlayMusic(MusicName.Bgm3, queue: true);

			var showPlayableDirector   = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Show);

			var step1PlayableDirector  = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put1_ShowUI);
			var step2PlayableDirector  = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put2);
			var step3PlayableDirector  = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put3);
			var step4PlayableDirector  = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put4);
			var step5PlayableDirector  = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put5_HideUI);
			var step6PlayableDirector  = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put6_ShowUI);
			var step7PlayableDirector  = this.GetPresenter().GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put7_HideUI);

			// 最初の盛り付けステップ再生
			ReadyFoodOnEndPlayableDirector(showPlayableDirector, FoodType.Meat);

			// 行程終了時の具材の描画設定
			ReadyFoodOnEndPlayableDirector(step1PlayableDirector, FoodType.Cabbage);
			// These calls form a chain. For example, Show ends and Meat is readied; dropping Meat
			// plays Put1_ShowUI; when that ends, Cabbage is readied; dropping Cabbage plays Put2;
			// and so on down to Moyashi.
			ReadyFoodOnEndPlayableDirector(step2PlayableDirector, FoodType.Carot);
			ReadyFoodOnEndPlayableDirector(step3PlayableDirector, FoodType.Onion);
			ReadyFoodOnEndPlayableDirector(step4PlayableDirector, FoodType.Moyashi);
			// Put5_HideUI readies nothing. This class never plays Put6_ShowUI directly, but its
			// end still readies Tare, and dropping Tare plays Put7_HideUI.
			ReadyFoodOnEndPlayableDirector(step6PlayableDirector, FoodType.Tare);

			// 具材のドロップ時のステップ再生
			PlayPlayableDirectorOnDropFood(FoodType.Meat, step1PlayableDirector);
			PlayPlayableDirectorOnDropFood(FoodType.Cabbage, step2PlayableDirector);
			PlayPlayableDirectorOnDropFood(FoodType.Carot, step3PlayableDirector);
			PlayPlayableDirectorOnDropFood(FoodType.Onion, step4PlayableDirector);
			PlayPlayableDirectorOnDropFood(FoodType.Moyashi, step5PlayableDirector);
			PlayPlayableDirectorOnDropFood(FoodType.Tare, step7PlayableDirector);

			// （炒める）タイムラインの再生
			this.GetPresenter().OnReachedThresholdAsObservable()
				.Subscribe(PlayMixPlayableDirector)
				.AddTo(this);

			// Started only after every handler above is subscribed, so every stop and drop in the
			// chain already has a listener.
			showPlayableDirector.PlayWithLog(SceneName.CookStirFryVegetableBento);
		}

		// 炒めるタイムラインの再生
		void PlayMixPlayableDirector(ICookStirFryVegetableBentoMixModel mixModel)
		{
			var playableDirector = this.GetPresenter().GetPlayableDirector(mixModel.TimelineName);

			// タイムラインを戻す
			playableDirector.Rewaind();

			// Rewinding first makes a repeated threshold restart the timeline from its beginning.
			// Mix timelines play without the scene log; any other timeline goes through
			// PlayWithLog.
			if (mixModel.IsMixTimeline)
			{
				playableDirector.Play();
			}
			else
			{
				playableDirector.PlayWithLog(SceneName.CookStirFryVegetableBento);
			}
		}


		// タイムライン終了時に具材を用意するHandler登録
		void ReadyFoodOnEndPlayableDirector(PlayableDirector playableDirector, FoodType foodType)
		{
			// Every stop of the director, not only the first, calls ReadyFood. The subscription
			// lasts as long as this controller.
			playableDirector.OnBehaviourStopAsObservable()
				.Subscribe(_ => this.GetPresenter<IBentoFoodPresenter<FoodType>>().ReadyFood(foodType))
				.AddTo(this);
		}


		// 具材のドロップ時のPlayableDirector再生Handler登録
		void PlayPlayableDirectorOnDropFood(FoodType foodType, PlayableDirector playableDirector)
		{
			// The shared drop stream is filtered to one ingredient type, so dropping any other
			// type does not start this director.
			this.GetPresenter<IBentoFoodPresenter<FoodType>>().OnDropFoodAsObservable()
				.Where(foodModel => foodModel.FoodType == foodType)
				.Subscribe(_ => playableDirector.PlayWithLog(SceneName.CookStirFryVegetableBento))
				.AddTo(this);
		}
	}


	public static class ViewExtension
	{
		public static CookStirFryVegetableBentoPresenter GetPresenter(this IView view)
		{
			// The view argument is not used. Any IView gets the single Controller's presenter, so
			// this works only while Controller.Instance is set.
			return Controller.Instance.Presenter;
		}
	}
}
