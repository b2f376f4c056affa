/*
 * Runs the sushi preparation scene. It reads the fishing round's target fish list from
 * FishingUseCase and turns it into fish types for SushiUseCase to choose the sushi to make. It
 * then moves each sushi's state forward by index until preparation ends. The view reads states and
 * models back by index, learns of the end through OnEndPrepareAsObservable, and leaves for the
 * menu or finish scene through TransitionUseCase. DeterminatePrepareSushiList is the only call
 * here that hands SushiUseCase its input, and the index-based calls follow it.
 */
using System;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.UseCase;
using System.Collections.Generic;
using JalsaTia.Elnotra.Domain.Model;
using System.Linq;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    /// <summary>
    /// Implements the Prepare timeline and music presenter interfaces; no routing use case is held
    /// here.
    /// </summary>
    public class PreparePresenter : ITimelinePresenter<TimelineName.Prepare, Prepare>, IMusicPresenter<MusicName>
    {
        #region Property
        // タイムラインユースケース
        public ITimelineUseCase<TimelineName.Prepare, Prepare> TimelineUseCase { get; private set; }

        // BGMユースケース.
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        // シーン遷移ユースケース.
        private TransitionUseCase TransitionUseCase { get; set; }

        // フィッシングユースケース.
        private FishingUseCase FishingUseCase { get; set; }

        // スシユースケース.
        private SushiUseCase SushiUseCase { get; set; }
        #endregion

        /// <summary>
        /// メニューシーンへ遷移.
        /// </summary>
        public void TransitionToMenuScene()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// フィニッシュシーンへ遷移.
        /// </summary>
        public void TransitionToFinishScene()
        {
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// タゲモデルを取得.
        /// </summary>
        /// <returns>The target fish model.</returns>
        public List<ITargetFishModel> GetTargetFishModelList()
        {
            // Same call as in FishingPresenter and FishingReadyPresenter, and the usual source of
            // the list passed to DeterminatePrepareSushiList.
            return FishingUseCase.GetTargetFishModelList();
        }

        /// <summary>
        /// 作るスシを決定する.
        /// </summary>
        /// <param name="targetFishModelList">Target fish model list.</param>
        public void DeterminatePrepareSushiList(List<ITargetFishModel> targetFishModelList)
        {
            // Select keeps the order and any repeats of the targets, so targets of types A, B, A
            // become the list [A, B, A]. An empty list passes an empty list, and a null list makes
            // Select throw ArgumentNullException before SushiUseCase is reached.
            SushiUseCase.DeterminatePrepareSushiModelList(targetFishModelList.Select(x => x.FishType).ToList());
        }

        /// <summary>
        /// 作ったスシモデルを進める.
        /// </summary>
        /// <param name="index">Index.</param>
        public void ProceedSushiState(int index)
        {
            // index is passed on unchanged, with no range check in this presenter.
            // GetCurrentSushiState takes the same index to read the result back.
            SushiUseCase.ProceedSushiState(index);
        }

        /// <summary>
        /// スシを作り終えた.
        /// </summary>
        public void PreparedSushi()
        {
            // PreparedSushi and OnEndPrepareAsObservable both go to SushiUseCase; the presenter
            // itself does not link the call to the event.
            SushiUseCase.PreparedSushi();
        }

        /// <summary>
        /// 現在のスシの状態.
        /// </summary>
        /// <param name="index">Index.</param>
        public SushiState GetCurrentSushiState(int index)
        {
            return SushiUseCase.GetCurrentSushiState(index);
        }

        /// <summary>
        /// スシモデルを取得する.
        /// </summary>
        public List<IPrepareSushiModel> GetPrepareSushiModelList()
        {
            // Returns SushiUseCase's list as given, with no filtering or ordering here.
            return SushiUseCase.GetPrepareSushiModelList();
        }

        /// <summary>
        /// 作りおわったときのイベント.
        /// </summary>
        public IObservable<Unit> OnEndPrepareAsObservable()
        {
            return SushiUseCase.OnEndPrepareAsObservable();
        }

        public class Factory : DefaultPresenterFactory<PreparePresenter>
        {
            protected override void Initialize(PreparePresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Prepare, Prepare>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // FishingUseCase is used here only to read the target list.
                instance.FishingUseCase = new FishingUseCase.Factory().Create();
                instance.SushiUseCase = new SushiUseCase.Factory().Create();
            }
        }
    }
}
