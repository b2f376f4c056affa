/*
 * Drives the store screen. StartScene turns off event buttons, queues looping main music and
 * attaches one-shot stop handlers to both the Show and ShowOnce timelines. It then plays whichever
 * timeline the shared show-state use case reports as current and records Show as the new state.
 * When either timeline stops, event buttons are turned back on and OnPrepareSelectCorner emits
 * once and completes. Picking a category goes through a second one-shot subject. TransitionToRack
 * stores the category on the store food category use case and then loads the Rack scene.
 */
using JalsaTia.Life.Application.Enumerate;
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Domain.UseCase.StoreMap;
using JalsaTia.Life.Presentation.Presenter.Component;
using JalsaTia.Life.Data.Entity;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Life.Presentation.Presenter
{
	/// <summary>
	/// ストアPresenter
	/// </summary>
	public class StorePresenter : IBackButtonPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Store, TimelineEntity.Store>, IFirebaseAnalyticsPresenter
	{
		/// 戻るボタンを有効にするかどうか
		public bool ButtonBackEnabled { get; set; } = true;

		/// 音楽UseCase
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		/// タイムラインUseCase
		public ITimelineUseCase<TimelineName.Store, TimelineEntity.Store> TimelineUseCase { get; private set; }
		/// 遷移UseCase
		private TransitionUseCase TransitionUseCase { get; set; }
		/// タイムライン「show」状態管理UseCase
		private ISingletonGenericStateUseCase<TimelineName.Store> ShowTimelineStateUseCase { get; set; }
		/// 題材のフードUseCase
		private ISubjectFoodsUseCase SubjectFoodsUseCase { get; set; }
		/// ストアフードカテゴリUseCase
		private IStoreFoodCategoryUseCase StoreFoodCategoryUseCase { get; set; }

		/// フードカテゴリボイスUseCase
		private IGetFoodCategoryVoiceUseCase GetFoodCategoryVoiceUseCase { get; set; }

		/// アナリティクスのシーン名
		public string AnalyticsSceneName => "store";

		/// View側の初期化処理が完了したことを通知するSubject
		private Subject<Unit> OnPrepareSelectCorner { get; set; }
		/// 次の遷移先（商品棚）画面に切り替わる前のタイミングで発行されるSubject
		private Subject<FoodCategoryName> OnPrepareTransitionToRack { get; set; }

		/// 画面制御
		public void StartScene()
		{
			// イベントボタンを無効化
			Singleton<EventActivator>.Instance.Deactivate();

			this.PlayMusic(MusicName.BgmMain, isLoop: true, queue: true);

			// The stop handlers are attached inside this call before the timeline is played, so
			// the stop event of that same playback is not missed.
			StartObservingShowTimelineFinished();
		}
		/// 「show」タイムラインの終了を監視
		private void StartObservingShowTimelineFinished()
		{
			// 通常
			this.GetPlayableDirector(TimelineName.Store.Show)
				.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => PrepareSelectCorner());

			// すでに見たことがある用
			this.GetPlayableDirector(TimelineName.Store.ShowOnce)
				.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => PrepareSelectCorner());

			// show再生
			this.GetPlayableDirector(ShowTimelineStateUseCase.GetCurrent()).Play();

			// 状態を「show」に変更する
			ShowTimelineStateUseCase.Change(targetStatus: TimelineName.Store.Show, force: false);
		}

		/// 「select corner」遷移の準備をする
		private void PrepareSelectCorner()
		{
			// イベントボタンを有効化
			Singleton<EventActivator>.Instance.Activate();

			// 通知を流す
			OnPrepareSelectCorner.OnNext(Unit.Default);
			// Completing the subject makes the notification one-shot. A view that subscribes after
			// this point gets only the completion and never the Unit value, so views must
			// subscribe before the show timeline stops.
			OnPrepareSelectCorner.OnCompleted();
		}

		/// 「select corner」遷移の準備の通知をIObservableで通知する
		/// <returns>「select corner」遷移の準備の通知</returns>
		public IObservable<Unit> OnPrepareSelectCornerObservable()
		{
			// AsObservable hides the Subject, so callers can subscribe but cannot push values into
			// it or complete it.
			return OnPrepareSelectCorner.AsObservable();
		}

		/// 戻るボタンをタップした時の処理
		public void OnTapButtonBack()
		{
			// タイトルへの遷移
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		/// indexと一致する題材のフードモデルを取得
		/// <param name="index">配列の要素番号</param>
		public IFoodModel GetSubjectFoodModel(int index)
		{
			// Passes the index straight to the subject foods use case; this presenter does no
			// range check of its own.
			return SubjectFoodsUseCase.GetSubjectFoodModel(index);
		}

		/// indexと一致する題材のフードが選択状態になったかを取得
		/// <param name="index">配列の要素番号</param>
		public bool IsSubjectFoodPicked(int index)
		{
			// Same pass-through of the index as GetSubjectFoodModel, with no check of its own.
			return SubjectFoodsUseCase.IsSubjectFoodPicked(index);
		}

		/// 商品棚へ遷移する準備をする
		public void PrepareTransitionToRack(FoodCategoryName categoryName)
		{
			// 通知を流す
			OnPrepareTransitionToRack.OnNext(categoryName);
			// Emits the chosen category and then completes. By Rx rules, only the first call
			// reaches observers and later calls emit nothing.
			OnPrepareTransitionToRack.OnCompleted();
		}

		/// 商品棚への遷移の準備ができた時の通知を購読する
		/// <returns>商品棚への遷移の準備ができた時の通知</returns>
		public IObservable<FoodCategoryName> OnPrepareTransitionToRackObservable()
		{
			// Read-only view of the category subject; an observer subscribing after completion
			// receives no category.
			return OnPrepareTransitionToRack.AsObservable();
		}

		/// 商品棚へ遷移する
		public void TransitionToRack(FoodCategoryName foodCategory)
		{
			// ストアフードカテゴリUseCaseのカテゴリを更新
			StoreFoodCategoryUseCase.FoodCategory = foodCategory;

			// 遷移
			TransitionUseCase.Transition(SceneName.Rack.GetFullQualifiedSceneName());
		}

		/// 各カテゴリの音声を取得
		/// <param name="foodCategory">フードカテゴリ</param>
		/// <returns>フードカテゴリボイスモデル</returns>
		public IFoodCategoryVoiceModel GetFoodCategoryVoiceModel(FoodCategoryName foodCategory)
		{
			// Returns the use case's voice model for the category unchanged.
			return GetFoodCategoryVoiceUseCase.GetFoodCategoryVoice(foodCategory);
		}

		/// <summary>
		/// Called only from Factory.Initialize. Until it runs, both subject properties are null, so
		/// StartScene or the observable getters would throw NullReferenceException.
		/// </summary>
		private void Initialize()
		{
			OnPrepareSelectCorner = new Subject<Unit>();
			OnPrepareTransitionToRack = new Subject<FoodCategoryName>();
		}

		/// <summary>
		/// Builds a StorePresenter and assigns every use case before the subjects are created.
		/// </summary>
		public class Factory : DefaultPresenterFactory<StorePresenter>
		{
			protected override void Initialize(StorePresenter instance)
			{
				base.Initialize(instance);

				// UseCaseを生成
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Store, TimelineEntity.Store>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.SubjectFoodsUseCase = new SubjectFoodsUseCase.Factory().Create();
				// The current value of this state use case decides which show timeline StartScene
				// plays, and StartScene then sets it to Show.
				instance.ShowTimelineStateUseCase = new SingletonGenericStateUseCase<TimelineName.Store>.Factory().Create();
				instance.StoreFoodCategoryUseCase = new StoreFoodCategoryUseCase.Factory().Create();
				instance.GetFoodCategoryVoiceUseCase = new GetFoodCategoryVoiceUseCase.Factory().Create();

				// Runs last, after all use cases are assigned, so the presenter is complete once
				// the factory returns.
				instance.Initialize();
			}
		}
	}
}
