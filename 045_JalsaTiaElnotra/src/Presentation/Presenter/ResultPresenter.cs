/*
 * Serves the result scene. It reports whether the score was updated, returns the score model and
 * the customer list for display, and moves on to the finish scene through TransitionUseCase. Each
 * value is read from its use case at call time, with no caching or conversion in the presenter.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.UseCase;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    /// <summary>
    /// Implements the Result timeline and music presenter interfaces. The other four use cases are
    /// private and set only by the nested Factory.
    /// </summary>
    public class ResultPresenter : ITimelinePresenter<TimelineName.Result, Result>, IMusicPresenter<MusicName>
    {
        #region Property
        // タイムラインユースケース
        public ITimelineUseCase<TimelineName.Result, Result> TimelineUseCase { get; private set; }

        // BGMユースケース.
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        // シーン遷移ユースケース.
        private TransitionUseCase TransitionUseCase { get; set; }

        // ルーティングユースケース.
        private RoutingUseCase RoutingUseCase { get; set; }

        // 客ユースケース.
        private CustomerUseCase CustomerUseCase { get; set; }

        // スコアユースケース.
        private ScoreUseCase ScoreUseCase { get; set; }
        #endregion

        /// <summary>
        /// フィニッシュシーンへ遷移.
        /// </summary>
        public void TransitionToFinishScene()
        {
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// スコアを更新したか.
        /// </summary>
        /// <returns><c>true</c>, if score was updated, <c>false</c> otherwise.</returns>
        public bool UpdatedScore()
        {
            // The true or false comes straight from ScoreUseCase; the presenter compares no scores
            // itself.
            return ScoreUseCase.UpdatedScore();
        }

        /// <summary>
        /// 客リストを返す.
        /// </summary>
        /// <returns>The customer model list.</returns>
        public List<ICustomerModel> GetCustomerModelList()
        {
            // Passes on CustomerUseCase's list with no filtering or sorting here.
            return CustomerUseCase.GetCustomerModelList();
        }

        /// <summary>
        /// スコアモデルを返す.
        /// </summary>
        /// <returns>The score model.</returns>
        public IScoreModel GetScoreModel()
        {
            return ScoreUseCase.GetScoreModel();
        }

        public class Factory : DefaultPresenterFactory<ResultPresenter>
        {
            protected override void Initialize(ResultPresenter instance)
            {
                // base.Initialize runs first, and the six use cases are then created through their
                // factories, the only place these private setters are assigned.
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Result, Result>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // MenuPresenter's Factory calls Factory<T>.Destroy for CustomerUseCase and
                // ScoreUseCase, the two game use cases this presenter reads results from.
                instance.CustomerUseCase = new CustomerUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
            }
        }
    }
}
