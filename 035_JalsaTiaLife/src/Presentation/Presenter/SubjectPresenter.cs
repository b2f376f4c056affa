/*
 * Drives the subject screen, which shows the subject foods one at a time and then moves on to the
 * store. StartScene queues looping main music and waits once for the Show timeline to stop, then
 * tells ShowSubjectFoodsUseCase to prepare the display. Views receive each food index from
 * OnShowSubjectFoodObservable and report back through FinishShowingSubjectFood. When the use case
 * signals that every food has been shown, the presenter loads the Store scene once. The back
 * button returns to Title.
 */
using JalsaTia.Life.Application.Enumerate;
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Domain.UseCase.Subject;
using JalsaTia.Life.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Life.Data.Entity;

namespace JalsaTia.Life.Presentation.Presenter
{
	/// <summary>
    /// 題材のPresenter
    /// </summary>
	public class SubjectPresenter :
        IAvatarPresenter,
        IBackButtonPresenter,
		IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Subject, TimelineEntity.Subject>,
        IFirebaseAnalyticsPresenter
    {
        /// 音楽UseCase
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        /// タイムラインUseCase
        public ITimelineUseCase<TimelineName.Subject, TimelineEntity.Subject> TimelineUseCase { get; private set; }
        /// 遷移UseCase
        private TransitionUseCase TransitionUseCase { get; set; }
        /// 題材のフードUseCase
        private ISubjectFoodsUseCase SubjectFoodsUseCase { get; set; }
        /// キャラクタータイプUseCase
        public ICharacterTypeUseCase CharacterTypeUseCase { get; private set; }
        /// 題材のフードを1個ずつ表示するUseCase
        private IShowSubjectFoodsUseCase ShowSubjectFoodsUseCase { get; set; }

        /// アナリティクスのシーン名
        public string AnalyticsSceneName => "subject";

		/// <summary>
		/// 戻るボタンを有効にするかどうか
		/// </summary>
		public bool ButtonBackEnabled { get; set; } = true;

		/// 画面制御
		public void StartScene()
		{
			this.PlayMusic(MusicName.BgmMain, isLoop: true, queue: true);

			// Both watchers are set up at scene start, before the show timeline can end, so
			// neither the start signal nor the completion signal is missed.
			StartObservingShowTimelineFinished();
            StartObservingOnFinishShowingAllSubjectFoods();
		}
		/// showタイムラインの終了を監視
		private void StartObservingShowTimelineFinished()
		{
			// Take(1) means only the first stop of the Show timeline starts the food sequence.
			this.GetPlayableDirector(TimelineName.Subject.Show)
				.OnBehaviourStopAsObservable()
				.Take(1)
				.Subscribe(_ => ShowSubjectFoodsUseCase.PrepareShowingSubjectFood());
		}

		/// 題材のフードを表示する処理が全て完了したことを監視
		private void StartObservingOnFinishShowingAllSubjectFoods()
		{
			// Take(1) ensures the Store transition is requested at most once, even if the use case
			// signals completion again.
			ShowSubjectFoodsUseCase.OnFinishShowingAllSubjectFoodsObservable()
				.Take(1)
				.Subscribe(_ => TransitionToStore());
		}

		/// 「ストア」画面へ遷移する
		private void TransitionToStore()
		{
			// The only forward transition on this screen; it is reached solely through the
			// all-foods-finished notification.
			TransitionUseCase.Transition(SceneName.Store.GetFullQualifiedSceneName());
		}

		/// 題材のフードを表示する通知を購読する
        /// <returns>表示するフードのindex</returns>
		public IObservable<int> OnShowSubjectFoodObservable()
		{
			// Passes the use case's stream through unchanged; each value is the index of the next
			// food the view should show.
			return ShowSubjectFoodsUseCase.OnShowSubjectFoodObservable();
		}

		/// View側で題材のフードを表示し終わった時に呼び出す処理
		/// <param name="index">表示し終わったフードのインデックス</param>
		public void FinishShowingSubjectFood(int index)
		{
			// Forwards the view's completion report to the use case with the same index,
			// unchanged.
			ShowSubjectFoodsUseCase.FinishShowingSubjectFood(index);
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
            // Returns the use case's model for this index with no check in the presenter.
            return SubjectFoodsUseCase.GetSubjectFoodModel(index);
        }

        /// <summary>
        /// Assigns every use case this presenter needs. No subjects are owned here, so nothing else
        /// needs initializing.
        /// </summary>
        public class Factory : DefaultPresenterFactory<SubjectPresenter>
        {
            protected override void Initialize(SubjectPresenter instance)
            {
                base.Initialize(instance);

                // UseCaseを生成
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Subject, TimelineEntity.Subject>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.SubjectFoodsUseCase = new SubjectFoodsUseCase.Factory().Create();
                instance.CharacterTypeUseCase = new CharacterTypeUseCase.Factory().Create();
                instance.ShowSubjectFoodsUseCase = new ShowSubjectFoodsUseCase.Factory().Create();
            }
        }
    }

}
