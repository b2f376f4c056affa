/*
 * Presenter for the title scene, combining timeline playback, music, title advertising and the
 * parental gate. Its nested Factory builds seven use cases, and the properties stay null until
 * then. The parent introduction scene works as an additive overlay: LoadTitleParentScene adds it,
 * LoadedTitleParentScene reports whether it is present, and OnUnloadTitleParentSceneAsObservable
 * signals when TitleParentPresenter removes it. The pavilion button stops music and then hands off
 * to the pavilion loader, while the menu transition goes through the transition use case.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Verification;
using CAFU.Music.Domain.Enumerates;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates;
using UniRx;
using UnityEngine.SceneManagement;
using TitleEntity = JalsaTia.Torvivan.Data.Entity.TimelineEntity.Title;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary> プレゼンター(タイトル用) </summary>
    public class TitlePresenter : ITimelinePresenter<TimelineName.Title, TitleEntity>, ITitleAdvertiseLoadablePresenter, IParentalGateControllablePresenter, IMusicPresenter<MusicName>
    {
        /// <summary> ユースケース: トランジション </summary>
        private TransitionUseCase TransitionUseCase { get; set; }
        
        /// <summary> ユースケース: 広告 </summary>
        public IBannerUseCase BannerUseCase { get; private set; }

        /// <summary> ユースケース: 音楽 </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// ユースケース: タイムライン
        /// </summary>
        public ITimelineUseCase<TimelineName.Title, TitleEntity> TimelineUseCase { get; private set; }

        /// <summary> ユースケース: 広告 </summary>
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

        /// <summary>
        /// ユースケース: ルーティング
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary> ユースケース: ビメニ遷移 </summary>
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        /// <summary> ファクトリー </summary>
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(TitlePresenter instance)
            {
                // base.Initialize runs before any use case is assigned, so any setup done there
                // sees these properties still null.
                base.Initialize(instance);

                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TitleEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // PavilionLoaderUseCase is private and is used only by OnClickButtonPavilion.
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
            }
        }

        /// <summary> [Presentation層用インターフェース実装] メニューへのトランジション </summary>
        public void TransitionToMenu()
        {
            // This always targets the menu scene, and the enum value is turned into its fully
            // qualified name first.
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] はじめにシーンのロード </summary>
        public void LoadTitleParentScene()
        {
            // Additive mode keeps the title scene loaded underneath, so closing the introduction
            // returns to the title without reloading it.
            this.RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        /// <summary> [Presentation層用インターフェース実装] はじめにシーンが読み込まれているか </summary>
        public bool LoadedTitleParentScene()
        {
            // Callers can use this to check whether the scene is present before calling
            // LoadTitleParentScene again.
            return this.RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] はじめにシーンがアンロードされた通知 </summary>
        public IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
        {
            // Each unload notification is mapped to Unit, so subscribers learn only that the
            // introduction closed.
            return this.RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        /// <summary> [Presentation層用インターフェース実装] ビメニマーク押下時の処理 </summary>
        public void OnClickButtonPavilion()
        {
            // ビメニを起動する際はBGMを止める
            this.StopMusic();
            // Music is stopped before loading so the background track does not keep playing into
            // the menu.
            this.PavilionLoaderUseCase.Load(ProjectName.JalsaTia);
        }

        /// <summary> [Presentation層用インターフェース実装] TitleAdvertiseSceneが読み込まれているかどうか </summary>
        public bool LoadedTitleAdvertiseScene()
        {
            // The advertise scene is looked up by a literal name rather than by a SceneName value.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }
    }
}
