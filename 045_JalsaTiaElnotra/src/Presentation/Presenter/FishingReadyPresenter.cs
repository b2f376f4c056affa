/*
 * Serves the Fishing_Ready scene that FishingPresenter loads additively. It exposes the ready
 * timeline, reads the target fish list from FishingUseCase, and unloads its own scene, which is
 * the event FishingPresenter's unload stream waits for.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.UseCase;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    public class FishingReadyPresenter : ITimelinePresenter<TimelineName.FishingReady, FishingReady>
    {
        #region Property
        // タイムラインユースケース
        public ITimelineUseCase<TimelineName.FishingReady, FishingReady> TimelineUseCase { get; private set; }

        // ルーティングユースケース.
        private RoutingUseCase RoutingUseCase { get; set; }

        // フィッシングユースケース.
        private FishingUseCase FishingUseCase { get; set; }
        #endregion

        /// <summary>
        /// シーンをアンロードする.
        /// </summary>
        public void UnloadScene()
        {
            // Uses the same full qualified Fishing_Ready name that FishingPresenter loads and
            // watches, so the two must name the scene the same way.
            RoutingUseCase.UnloadScene(SceneName.Fishing_Ready.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// タゲモデルを取得.
        /// </summary>
        /// <returns>The target fish model.</returns>
        public List<ITargetFishModel> GetTargetFishModelList()
        {
            return FishingUseCase.GetTargetFishModelList();
        }

        public class Factory : DefaultPresenterFactory<FishingReadyPresenter>
        {
            protected override void Initialize(FishingReadyPresenter instance)
            {
                base.Initialize(instance);

                // No music use case is created here, in line with the class implementing only the
                // timeline presenter interface.
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.FishingReady, FishingReady>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.FishingUseCase = new FishingUseCase.Factory().Create();
            }
        }
    }
}
