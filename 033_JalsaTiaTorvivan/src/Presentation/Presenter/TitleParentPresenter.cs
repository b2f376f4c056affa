/*
 * Presenter for the parent-facing introduction scene, which TitlePresenter loads additively over
 * the title. Its nested Factory sets only the routing and timeline use cases. It can open a fixed
 * external link and unload its own scene, and TitlePresenter watches for that unload through its
 * own notification.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Verification;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using UnityEngine;
using TitleParentEntity = JalsaTia.Torvivan.Data.Entity.TimelineEntity.TitleParent;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    /// <summary> プレゼンター(「はじめに」用) </summary>
    public class TitleParentPresenter : ITimelinePresenter<TimelineName.TitleParent, TitleParentEntity>, IParentalGateControllablePresenter
    {
        /// <summary> 外部リンク起動URL </summary>
        private const string EXTERNAL_LINK_URL = "https://www.brand.example/";
        
        /// <summary>
        /// ユースケース: タイムライン
        /// </summary>
        public ITimelineUseCase<TimelineName.TitleParent, TitleParentEntity> TimelineUseCase { get; private set; }

        /// <summary>
        /// ユースケース: ルーティング
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary> ファクトリー </summary>
        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(TitleParentPresenter instance)
            {
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleParent, TitleParentEntity>.Factory().Create();
            }
        }

        /// <summary> [Presentation層用インターフェース実装] 外部リンクを開く </summary>
        public void OpenExternalLinkURL()
        {
            // Application.OpenURL passes the constant link to the platform, and nothing here
            // checks whether it opened.
            Application.OpenURL(EXTERNAL_LINK_URL);
        }

        /// <summary> [Presentation層用インターフェース実装] シーンのアンロード </summary>
        public void UnLoadScene()
        {
            // The scene is unloaded by the same fully qualified Title_Parent name that
            // TitlePresenter uses to load it, so the routing use case sees matching names.
            RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }
    }
}
