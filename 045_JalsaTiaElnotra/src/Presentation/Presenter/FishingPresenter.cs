/*
 * Connects the fishing scene's view to the fishing, swimming fish, routing, transition, music and
 * timeline use cases, passing calls through and handing back their values and event streams. The
 * view starts a round by loading the Fishing_Ready scene additively and watching for it to unload
 * through the routing stream. It records the start time and reads the play time later.
 * DeterminateSwimmingFishes feeds FishingUseCase's target list into SwimmingFishUseCase, and the
 * added models are read back through OnAddedSwimmingFishAsObservable. Pointer downs on fish go to
 * FishingUseCase, catch, net and name plate events come back from it, and the ShowCatch timeline's
 * stop is chained onto correct catches.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.UseCase;
using static JalsaTia.Elnotra.Data.Entity.TimelineEntity;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using UniRx.Triggers;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    /// <summary>
    /// The Fishing timeline types and MusicName parameterize the two presenter interfaces. Every
    /// use case property has a private setter and is assigned only by the nested Factory, so an
    /// instance made with plain new has them all null.
    /// </summary>
    public class FishingPresenter : ITimelinePresenter<TimelineName.Fishing, Fishing>, IMusicPresenter<MusicName>
    {
        #region Property
        // タイムラインユースケース
        public ITimelineUseCase<TimelineName.Fishing, Fishing> TimelineUseCase { get; private set; }

        // BGMユースケース.
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        // シーン遷移ユースケース.
        private TransitionUseCase TransitionUseCase { get; set; }

        // ルーティングユースケース.
        private RoutingUseCase RoutingUseCase { get; set; }

        // フィッシングユースケース.
        private FishingUseCase FishingUseCase { get; set; }

        // 泳ぐ魚ユースケース.
        private SwimmingFishUseCase SwimmingFishUseCase { get; set; }
        #endregion

        /// <summary>
        /// メニューシーンへ遷移.
        /// </summary>
        public void TransitionToMenuScene()
        {
            // Scene changes go through TransitionUseCase with the scene's full qualified name,
            // unlike the additive routing load used for Fishing_Ready.
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// 準備シーンへ遷移.
        /// </summary>
        public void TransitionToPrepareScene()
        {
            TransitionUseCase.Transition(SceneName.Prepare.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// フィッシング準備中シーンをロード.
        /// </summary>
        public void LoadFishingReadyScene()
        {
            // LoadSceneMode.Additive keeps the fishing scene loaded and layers Fishing_Ready over
            // it. FishingReadyPresenter.UnloadScene later removes it using the same full qualified
            // name.
            RoutingUseCase.LoadScene(SceneName.Fishing_Ready.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        /// <summary>
        /// フィッシング準備中シーンがロード済みか.
        /// </summary>
        public bool LoadedFishingReadyScene()
        {
            // Uses the same name as LoadFishingReadyScene, so the view can test for the ready
            // scene before asking for another additive load of it.
            return RoutingUseCase.HasLoaded(SceneName.Fishing_Ready.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// フィッシング開始時刻をセット.
        /// </summary>
        public void SetStartTime()
        {
            FishingUseCase.SetStartTime();
        }

        /// <summary>
        /// プレイタイムを取得.
        /// </summary>
        public int GetPlayTime()
        {
            // The int comes straight from FishingUseCase; the presenter neither caches nor
            // converts it.
            return FishingUseCase.GetPlayTime();
        }

        /// <summary>
        /// スイミングフィッシュを決定する.
        /// </summary>
        public void DeterminateSwimmingFishes()
        {
            // The target list is read from FishingUseCase at call time and passed straight to
            // SwimmingFishUseCase. This method returns nothing, and added models are read through
            // OnAddedSwimmingFishAsObservable.
            SwimmingFishUseCase.DeterminateSwimmingFishes(FishingUseCase.GetTargetFishModelList());
        }

        /// <summary>
        /// 網を表示する.
        /// </summary>
        public void ShownNet()
        {
            FishingUseCase.ShownNet();
        }

        /// <summary>
        /// 泳いでいる魚モデルを削除する.
        /// </summary>
        /// <param name="swimmingFishModel">Swimming fish model.</param>
        public void RemoveSwimmingFish(ISwimmingFishModel swimmingFishModel)
        {
            SwimmingFishUseCase.RemoveSwimmingFishModel(swimmingFishModel);
        }

        /// <summary>
        /// 魚にポインターダウンしたとき.
        /// </summary>
        /// <param name="fishType">Fish type.</param>
        /// <param name="fishPosition">Fish position.</param>
        public void OnPointerDownFish(FishType fishType, Vector3 fishPosition)
        {
            // Only the fish type and position are passed on. The presenter makes no correct or
            // incorrect decision itself; the outcome is read through the catch streams below.
            FishingUseCase.OnPointerDownFish(fishType, fishPosition);
        }

        /// <summary>
        /// 指定の魚をすべて捕獲したか.
        /// </summary>
        public bool CaughtAllFishingTargets()
        {
            return FishingUseCase.CaughtAllTargetFishes();
        }

        /// <summary>
        /// タゲモデルを取得.
        /// </summary>
        /// <returns>The target fish model.</returns>
        public List<ITargetFishModel> GetTargetFishModelList()
        {
            return FishingUseCase.GetTargetFishModelList();
        }

        /// <summary>
        /// フィッシング準備中シーンをアンロードしたとき.
        /// </summary>
        public IObservable<Unit> OnUnloadFishingReadySceneAsObservable()
        {
            // The routing stream is asked for the Fishing_Ready name, and AsUnitObservable drops
            // its payload, so subscribers get one Unit per emitted unload.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Fishing_Ready.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        /// <summary>
        /// 正しい魚のイベット.
        /// </summary>
        /// <returns>The caught correct fish as observable.</returns>
        public IObservable<Unit> OnCaughtCorrectFishAsObservable(FishType fishType)
        {
            return FishingUseCase.OnCaughtCorrectFishAsObservable(fishType);
        }

        /// <summary>
        /// 違う魚のイベット.
        /// </summary>
        /// <returns>The caught incorrect fish as observable.</returns>
        public IObservable<Unit> OnCaughtIncorrectFishAsObservable(FishType fishType)
        {
            return FishingUseCase.OnCaughtIncorrectFishAsObservable(fishType);
        }

        /// <summary>
        /// ネットを表示したイベント.
        /// </summary>
        /// <returns>The shown net as observable.</returns>
        public IObservable<Unit> OnShownNetAsObservable(FishType fishType)
        {
            return FishingUseCase.OnShownNetAsObservable(fishType);
        }

        /// <summary>
        /// ShowCatchのタイムラインが終了したと同時にOnNext.
        /// </summary>
        /// <returns>The end show catch timeline as observable.</returns>
        public IObservable<Unit> OnEndShowCatchTimelineAsObservable(FishType fishType)
        {
            // For each Unit from OnCaughtCorrectFishAsObservable for this fishType, SelectMany
            // looks up the ShowCatch PlayableDirector at that moment and subscribes to its
            // graph-stop stream, and the result is reduced to Unit. A correct catch therefore
            // emits nothing by itself; output comes only when the ShowCatch graph stops after such
            // a catch. Incorrect catches never reach this stream.
            return OnCaughtCorrectFishAsObservable(fishType).SelectMany(_ => this.GetPlayableDirector(TimelineName.Fishing.ShowCatch).OnGraphStopAsObservable()).AsUnitObservable();
        }

        /// <summary>
        /// 網を表示したとき.
        /// </summary>
        /// <returns>The show net as observable.</returns>
        public IObservable<Vector3> OnShowNetAsObservable()
        {
            // Unlike OnShownNetAsObservable, this takes no fish type and carries a Vector3 rather
            // than Unit.
            return FishingUseCase.OnShowNetAsObservable();
        }

        /// <summary>
        /// 魚の名前を表示したとき.
        /// </summary>
        /// <returns>The show name plate as observable.</returns>
        public IObservable<Sprite> OnShowNamePlateAsObservable()
        {
            return FishingUseCase.OnShowNamePlateAsObservable();
        }

        /// <summary>
        /// 泳いでいる魚モデルを追加したとき.
        /// </summary>
        public IObservable<ISwimmingFishModel> OnAddedSwimmingFishAsObservable()
        {
            return SwimmingFishUseCase.OnAddedSwimmingFishAsObservable();
        }

        public class Factory : DefaultPresenterFactory<FishingPresenter>
        {
            protected override void Initialize(FishingPresenter instance)
            {
                // base.Initialize runs first. Each use case is then obtained from its own
                // Factory().Create(), and all six are assigned here and nowhere else in this
                // class.
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Fishing, Fishing>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // FishingReadyPresenter and PreparePresenter get FishingUseCase through the same
                // Factory().Create() call, so the target list each one reads depends on what that
                // factory hands out.
                instance.FishingUseCase = new FishingUseCase.Factory().Create();
                instance.SwimmingFishUseCase = new SwimmingFishUseCase.Factory().Create();
            }
        }
    }
}
