/*
 * Runs the title parent scene. StartScene plays the Title music, then attaches a listener to the
 * Show timeline before playing it; when Show stops, EventActivator turns hit detection back on.
 * The back button follows the same listen-then-play order on the Close timeline, whose stop
 * unloads the Title_Parent scene through RoutingUseCase. The external link button opens a URL
 * constant held in Application. All use cases are assigned only in the nested Factory.
 */
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.Presenter
{
    /// <summary>
    /// Presenter for the title parent scene. It declares the parental gate, back button and
    /// analytics interfaces, and reports its screen as title_parent through AnalyticsSceneName.
    /// </summary>
    public class TitleParentPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.TitleParent, TimelineEntity.TitleParent>,
        IParentalGateControllablePresenter,
        IBackButtonPresenter,
        IFirebaseAnalyticsPresenter
    {
        //
        // ユースケース
        //

        // 音楽
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        // タイムライン
        public ITimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent> TimelineUseCase { get; private set; }
        // ルーティング
        public IRoutingUseCase RoutingUseCase { get; private set; }

        //
        // インスタンス変数
        //

        // アナリティクス用のスクリーン名
        public string AnalyticsSceneName => "title_parent";

        //
        // クラスメソッド: Public
        //


        // シーンを開始する
        public void StartScene()
        {
            this.PlayMusic(MusicName.Title, true, true);
            // Subscribing before Play ensures that the Show stop event, which reactivates input,
            // is not missed.
            this.StartObservingFinishedShowTimeline();
            this.StartShowTimeline();
        }

        // バックボタンをタップした時に実行する
        public void OnTapBackButton()
        {
            // Close is observed before it plays, so the scene unload is tied to the end of that
            // timeline rather than to the tap itself.
            this.StartObservingFinishedCloseTimeline();
            this.StartCloseTimeline();
        }

        // ExternalLinkボタンをタップした時に実行する
        public void OnTapExternalLinkButton() => UnityEngine.Application.OpenURL(Constants.EXTERNAL_LINK_URL);





        //
        // クラスメソッド: Private
        //


        // 表示のタイムラインが終了したことを検知する
        private void StartObservingFinishedShowTimeline() => this.GetPlayableDirector(TimelineName.TitleParent.Show).OnBehaviourStopAsObservable().Subscribe(_ =>
        {
            // 当たり判定をオンにする
            Singleton<EventActivator>.Instance.Activate();
        });

        // 表示のタイムラインを開始する
        private void StartShowTimeline() => this.GetPlayableDirector(TimelineName.TitleParent.Show).Play();

        // 非表示のタイムラインが終了したことを検知する
        private void StartObservingFinishedCloseTimeline() => this.GetPlayableDirector(TimelineName.TitleParent.Close).OnBehaviourStopAsObservable().Subscribe(_ =>
        {
            //
            // タイトルの親シーンのアンロード
            //

            // タイトルの親シーンをアンロードする
            this.UnloadTitleParentScene();
        });

        // タイトルの親シーンをアンロードする
        private void UnloadTitleParentScene() => this.RoutingUseCase.UnloadScene(SceneName.Title_Parent);

        // 非表示のタイムラインを開始する
        private void StartCloseTimeline() => this.GetPlayableDirector(TimelineName.TitleParent.Close).Play();

        /// <summary>
        /// Assigns the three use cases after the base setup. Unlike StickerPresenter's factory, it
        /// calls no Initialize afterwards.
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            protected override void Initialize(TitleParentPresenter instance)
            {
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent>.Factory().Create();
                // UnloadTitleParentScene relies on this use case when the Close timeline stops, so
                // it must be set before OnTapBackButton runs.
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}
