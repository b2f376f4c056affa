/*
 * Presenter for the sunscreen timeline, giving its views music, timeline playback, a dialog-unload
 * notice and two scene transitions. Its nested Factory fills the five use case properties, which
 * are null until then. TransitionToGame asks the menu use case for the scene chosen on the menu
 * and hands its fully qualified name to the transition use case, while TransitionToMenu always
 * targets the menu scene. It has no timeline sequence use case, so the sequence extension methods
 * do not apply to it.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.Enumerates;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using UniRx;
using SunscreenEntity = JalsaTia.Torvivan.Data.Entity.TimelineEntity.Sunscreen;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary> プレゼンター(日焼け止めタイムライン用) </summary>
    public class SunscreenPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Sunscreen, SunscreenEntity>, IDialogControllablePresenter
    {
        /// <summary> ユースケース: メニュー </summary>
        private MenuUseCase MenuUseCase { get; set; }

        /// <summary> ユースケース: トランジション </summary>
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// ユースケース: 音楽
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// ユースケース: ルーティング
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// ユースケース: タイムライン
        /// </summary>
        public ITimelineUseCase<TimelineName.Sunscreen, SunscreenEntity> TimelineUseCase { get; private set; }

        /// <summary> ファクトリー </summary>
        public class Factory : DefaultPresenterFactory<SunscreenPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(SunscreenPresenter instance)
            {
                base.Initialize(instance);

                // MenuUseCase is private and is used only by GetSelectedSceneName, which
                // TransitionToGame relies on.
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Sunscreen, SunscreenEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

        /// <summary> [Presentation層用インターフェース実装] メニューへのトランジション </summary>
        public void TransitionToMenu()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] ゲームシーンへトランジション </summary>
        public void TransitionToGame()
        {
            // The target scene is read when the method is called, so it reflects whatever the menu
            // use case holds as the transition starts.
            this.TransitionUseCase.Transition(this.GetSelectedSceneName().GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] メニューシーンで選択したシーン名を取得 </summary>
        private SceneName GetSelectedSceneName()
        {
            return this.MenuUseCase.GetSelectedSceneName();
        }

        /// <summary>
        /// [Presentation層用インターフェース実装] CommonDialogSceneアンロード通知
        /// </summary>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // This uses the same literal dialog scene name as the silhouette-rabbit presenter, and
            // each unload notification is mapped to Unit.
            return this.RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
    }
}
