/*
 * Drives the additively loaded notice scene through two timelines, Show and Hide. StartScene
 * subscribes to the Show director's stop observable first and then plays it. When Show stops, the
 * shared EventActivator is activated. A back tap does the same with the Hide director, and its
 * stop callback unloads the Title_Parent scene through RoutingUseCase. So the scene closes only
 * after Hide stops, never directly from the tap. Factory.Initialize fills TimelineUseCase and
 * RoutingUseCase after the base setup. The Hide callback needs RoutingUseCase, so the presenter
 * must come from this factory before any button handler runs.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Evreto.Application.Enumerate;
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Domain.Model;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    /// <summary>
    /// タイトル親プレゼンター
    /// </summary>
    public class TitleParentPresenter : ITimelinePresenter<TimelineName.Title_Parent, Title_Parent>,
                                        IParentalGateControllablePresenter
    {
        #region Constants
        /// <summary>
        /// 外部URLのパス
        /// </summary>
        private const string EXTERNAL_LINK_URL = "http://www.airline.example/csr/education/";
        #endregion

        #region Properties
        /// <summary>
        /// アナリティクスのシーン名
        /// </summary>
        public string AnalyticsSceneName => "title_parent";

        /// <summary>
        /// タイムラインユースケース
        /// </summary>
        public ITimelineUseCase<TimelineName.Title_Parent, Title_Parent> TimelineUseCase { get; private set; }

        /// <summary>
        /// シーン遷移ユースケース
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }
        #endregion

        #region Functions
        /// <summary>
        /// シーンを開始する
        /// </summary>
        public void StartScene()
        {
            // お知らせの表示タイムラインの再生終了を監視する
            StartObservingShowTimelineFinished();

            // お知らせの表示タイムラインを再生する
            PlayShowTimeline();
        }


        /// <summary>
        /// 外部リンクボタンがタップされた時の処理を行う
        /// </summary>
        public void OnTapButtonExternalLink()
        {
            // 外部リンクを開く
            UnityEngine.Application.OpenURL(EXTERNAL_LINK_URL);
        }


        /// <summary>
        /// 戻るボタンがタップされた時の処理を行う
        /// </summary>
        public void OnTapButtonBack()
        {
            // お知らせの隠すタイムラインの再生終了を監視する
            StartObservingHideTimelineFinished();

            // お知らせの隠すタイムラインを再生する
            PlayHideTimeline();
        }


        /// <summary>
        /// お知らせの表示タイムラインの再生終了を監視する
        /// </summary>
        private void StartObservingShowTimelineFinished()
        {
            // お知らせの表示タイムラインの再生終了を監視する
            this.GetPlayableDirector(TimelineName.Title_Parent.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Activate is called on the process-wide Singleton<EventActivator> instance.
                    // TitlePresenter makes the same call when its own Show timeline stops, so
                    // whichever presenter's Show stops does the activation.
                    Singleton<EventActivator>.Instance.Activate();
                });
        }


        /// <summary>
        /// お知らせの表示タイムラインを再生する
        /// </summary>
        private void PlayShowTimeline()
        {
            // お知らせの表示タイムラインを再生する
            PlayableDirector playableDirector = this.GetPlayableDirector(TimelineName.Title_Parent.Show);
            // StartScene subscribes to the stop observable before this Play call, so a stop
            // emitted by this run is already being watched. Playing first could let a fast stop
            // pass before the subscription exists.
            playableDirector.Play();
        }


        /// <summary>
        /// お知らせの隠すタイムラインの再生終了を監視する
        /// </summary>
        private void StartObservingHideTimelineFinished()
        {
            // お知らせの隠すタイムラインの再生終了を監視する
            this.GetPlayableDirector(TimelineName.Title_Parent.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // お知らせのシーンをアンロードする
                    RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
                });
        }


        /// <summary>
        /// お知らせの隠すタイムラインを再生する
        /// </summary>
        private void PlayHideTimeline()
        {
            // お知らせの隠すタイムラインを再生する
            PlayableDirector playableDirector = this.GetPlayableDirector(TimelineName.Title_Parent.Hide);
            // Nothing unloads the notice scene here. The unload happens only inside the Hide stop
            // callback, so the scene stays loaded while the Hide animation runs and closes once
            // the director emits its stop.
            playableDirector.Play();
        }
        #endregion


        #region Classes
        /// <summary>
        /// ファクトリー
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            /// <summary>
            /// 初期化処理を行う
            /// </summary>
            protected override void Initialize(TitleParentPresenter instance)
            {
                // 基底の処理を呼ぶ
                base.Initialize(instance);

                // タイムラインユースケースを取得する
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title_Parent, Title_Parent>.Factory().Create();

                // シーン遷移ユースケースを取得する
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
        #endregion
    }
}
