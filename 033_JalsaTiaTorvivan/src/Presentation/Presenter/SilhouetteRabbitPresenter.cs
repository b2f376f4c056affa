/*
 * Presenter for the silhouette-rabbit timeline, giving its views music, playback, dialog notices
 * and scene changes through six use cases that its nested Factory creates. The current or last
 * timeline name comes from the timeline sequence use case and is then turned into that timeline's
 * PlayableDirector. Scene changes go through the transition use case, either to the menu or to a
 * wash scene that the wash scene use case picks at random. Every use case property is null until
 * Factory.Initialize assigns it.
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
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using UniRx;
using UnityEngine.Playables;
using SilhouetteRabbitEntity = JalsaTia.Torvivan.Data.Entity.TimelineEntity.SilhouetteRabbit;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary> プレゼンター(シルエット表示のウサギ用) </summary>
    public class SilhouetteRabbitPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.SilhouetteRabbit, SilhouetteRabbitEntity>, IDialogControllablePresenter, ITimelineSequencePresenter<TimelineName.SilhouetteRabbit>
    {
        /// <summary> ユースケース: トランジション </summary>
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary> ユースケース: 洗いシーン </summary>
        private WashSceneUseCase WashSceneUseCase { get; set; }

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
        public ITimelineUseCase<TimelineName.SilhouetteRabbit, SilhouetteRabbitEntity> TimelineUseCase { get; private set; }

        /// <summary> ユースケース: タイムラインシーケンス </summary>
        public TimelineSequenceUseCase<TimelineName.SilhouetteRabbit> TimelineSequenceUseCase { get; private set; }

        /// <summary> ファクトリー </summary>
        public class Factory : DefaultPresenterFactory<SilhouetteRabbitPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(SilhouetteRabbitPresenter instance)
            {
                // Base initialization runs first, and the assignments below then fill all six use
                // case properties that the presenter methods dereference.
                base.Initialize(instance);

                // The nested Factory can write these private setters because a nested class has
                // access to its containing type's private members.
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.SilhouetteRabbit, SilhouetteRabbitEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineSequenceUseCase = new TimelineSequenceUseCase<TimelineName.SilhouetteRabbit>.Factory().Create();
                instance.WashSceneUseCase = new WashSceneUseCase.Factory().Create();
            }
        }

        /// <summary> [Presentation層用インターフェース実装] 現在のタイムラインの<see cref="PlayableDirector"/>を取得 </summary>
        public PlayableDirector GetCurrentPlayableDirector()
        {
            // The current name comes from TimelineSequencePresenterExtension, which asks
            // TimelineSequenceUseCase, so the director returned follows the sequence as Next and
            // Prev move it.
            return this.GetPlayableDirector(this.GetCurrentTimelineName());
        }

        /// <summary> [Presentation層用インターフェース実装] 最後のタイムラインの<see cref="PlayableDirector"/>を取得 </summary>
        public PlayableDirector GetLastPlayableDirector()
        {
            return this.GetPlayableDirector(this.GetLastTimelineName());
        }

        /// <summary> [Presentation層用インターフェース実装] メニューへのトランジション </summary>
        public void TransitionToMenu()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] 次のシーンへトランジション </summary>
        public void TransitionToNextScene()
        {
            // A new random wash scene is requested on each call, so two calls can lead to
            // different scenes; the enum value is turned into its fully qualified name before the
            // transition.
            this.TransitionUseCase.Transition(this.GetRandomWashSceneName().GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] ランダムな洗い順のシーン名を取得 </summary>
        private SceneName GetRandomWashSceneName()
        {
            // TransitionToNextScene is the only caller of this private wrapper.
            return this.WashSceneUseCase.GetRandomWashSceneName();
        }

        /// <summary>
        /// [Presentation層用インターフェース実装] CommonDialogSceneアンロード通知
        /// </summary>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // The dialog scene is named by a literal here rather than through SceneName, and
            // AsUnitObservable drops the unload payload so subscribers only learn that the unload
            // happened.
            return this.RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
    }
}
