/*
 * Presenter for the clothes-washing timeline, combining a timeline sequence with music, dialog,
 * the parental gate and finish advertising. Its nested Factory fills seven use cases, all null
 * until then. A director is found by asking the sequence use case for the current or last timeline
 * name and looking that name up, the same way SilhouetteRabbitPresenter does. Views can leave for
 * the title or the menu through the transition use case, and GetPlaceCode returns the finish place
 * code that the menu use case reports.
 */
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
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using UniRx;
using WashClothesEntity = JalsaTia.Torvivan.Data.Entity.TimelineEntity.WashClothes;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary> プレゼンター(洗濯場タイムライン用) </summary>
    public class WashClothesPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.WashClothes, WashClothesEntity>, IDialogControllablePresenter, IFinishAdvertiseLoadablePresenter, IParentalGateControllablePresenter, ITimelineSequencePresenter<TimelineName.WashClothes>
    {
        /// <summary> ユースケース: メニュー </summary>
        private MenuUseCase MenuUseCase { get; set; }

        /// <summary> ユースケース: トランジション </summary>
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary> ユースケース: 広告 </summary>
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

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
        public ITimelineUseCase<TimelineName.WashClothes, WashClothesEntity> TimelineUseCase { get; private set; }

        /// <summary> ユースケース: タイムラインシーケンス </summary>
        public TimelineSequenceUseCase<TimelineName.WashClothes> TimelineSequenceUseCase { get; private set; }

        /// <summary> ファクトリー </summary>
        public class Factory : DefaultPresenterFactory<WashClothesPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(WashClothesPresenter instance)
            {
                // All seven properties are assigned after base initialization, including the
                // private menu and transition use cases that only this nested Factory can set.
                base.Initialize(instance);

                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // The sequence use case is typed to TimelineName.WashClothes to match the
                // presenter's ITimelineSequencePresenter argument, so the sequence extension
                // methods resolve for this presenter.
                instance.TimelineSequenceUseCase = new TimelineSequenceUseCase<TimelineName.WashClothes>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.WashClothes, WashClothesEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

        /// <summary> [Presentation層用インターフェース実装] タイトルシーンへトランジション </summary>
        public void TransitionToTitle()
        {
            // Unlike SunscreenPresenter and SilhouetteRabbitPresenter, this presenter can also go
            // back to the title scene.
            this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] メニューへのトランジション </summary>
        public void TransitionToMenu()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary> [Presentation層用インターフェース実装] 購入ページ用のplaceCodeを取得 </summary>
        public string GetPlaceCode()
        {
            // The value comes straight from the menu use case with no check here, so a null or
            // empty code is passed on as it is.
            return this.MenuUseCase.GetFinishPlaceCode();
        }

        /// <summary> [Presentation層用インターフェース実装] 現在のタイムラインの<see cref="UnityEngine.Playables.PlayableDirector"/>を取得 </summary>
        public UnityEngine.Playables.PlayableDirector GetCurrentPlayableDirector()
        {
            // The current timeline name is resolved through the sequence extension and then mapped
            // to its director; the type is written in full because UnityEngine.Playables is not
            // among the usings.
            return this.GetPlayableDirector(this.GetCurrentTimelineName());
        }

        /// <summary> [Presentation層用インターフェース実装] 最後のタイムラインの<see cref="UnityEngine.Playables.PlayableDirector"/>を取得 </summary>
        public UnityEngine.Playables.PlayableDirector GetLastPlayableDirector()
        {
            // This is the same lookup as above, but it uses the last timeline name from the
            // sequence use case.
            return this.GetPlayableDirector(this.GetLastTimelineName());
        }
    }
}
