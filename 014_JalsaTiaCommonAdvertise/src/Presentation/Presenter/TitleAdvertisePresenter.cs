/*
 * Drives the title advertise scene. It loads a random banner for its use case's place code, stores
 * each loaded banner in the title advertise use case, logs taps and shows, and closes the scene
 * after a hide timeline. The Factory creates separate banner, title advertise, routing and
 * timeline use cases for each presenter, then calls Initialize, which subscribes once to the
 * banner stream. Closing plays the Hide timeline and, when that timeline's behaviour stops,
 * unloads SCENE_NAME through the presenter's own routing use case.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using ExtraLinq;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using UnityEngine.SceneManagement;
using JalsaTia.Common.Advertise.Domain.Model;

namespace JalsaTia.Common.Advertise.Presentation.Presenter
{
    public class TitleAdvertisePresenter : ITimelinePresenter<JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.TitleAdvertise, JalsaTia.Common.Advertise.Data.Entity.TimelineEntity.TitleAdvertise>
    {
        #region -- Factory --
        #region -- インスタンスの生成 --
        /// <summary>
        ///  ファクトリ.
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitleAdvertisePresenter>
        {
            /// <summary>
            ///  各フィールドをセットアップする.
            /// </summary>
            /// <param name="instance">
            ///  初期化するインスタンス.
            /// </param>
            protected override void Initialize(TitleAdvertisePresenter instance)
            {
                base.Initialize(instance);
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.TitleAdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.TitleAdvertise, JalsaTia.Common.Advertise.Data.Entity.TimelineEntity.TitleAdvertise>.Factory().Create();
                // Must follow the assignments above because Initialize subscribes to
                // BannerUseCase's stream.
                instance.Initialize();
            }
        }
        #endregion --インスタンスの生成--
        #endregion -- Factory --

        #region -- プロパティ --
        private IBannerUseCase BannerUseCase { get; set; } = null;
        private ITitleAdvertiseUseCase TitleAdvertiseUseCase { get; set; } = null;
        /// <summary>
        /// Used to unload SCENE_NAME after the hide timeline and to report whether that scene is
        /// loaded.
        /// </summary>
        private RoutingUseCase RoutingUseCase { get; set; } = null;
        /// <summary>
        ///  UseCase
        /// </summary>
        public ITimelineUseCase<JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.TitleAdvertise, JalsaTia.Common.Advertise.Data.Entity.TimelineEntity.TitleAdvertise> TimelineUseCase { get; private set; }

        /// <summary>
        /// TitleAdvertiseLoaderExtension.LoadTitleAdvertiseScene loads this scene additively, and
        /// OnButtonCloseClick unloads it.
        /// </summary>
        public const string SCENE_NAME = "Common_TitleAdvertise";
        #endregion -- プロパティ --

        #region -- パブリックメソッド --
        /// <summary>
        ///  広告の情報を読み込む.
        /// </summary>
        public void LoadOrderModel()
        {
            // The picked banner is delivered later through the stream returned by
            // GetOrderModelAsObservable.
            BannerUseCase.LoadBannerModel(TitleAdvertiseUseCase.GetPlaceCode());
        }

        /// <summary>
        /// BannerModel取得完了通知用Observableを返す.
        /// </summary>
        public IObservable<IBannerModel> GetOrderModelAsObservable()
        {
            // Late subscribers immediately receive the latest loaded banner; the initial null is
            // filtered out.
            return BannerUseCase.OnLoadBannerModelAsObservable();
        }
        /// <summary>
        /// Returns the banner held by the use case, which Initialize's subscription replaces on
        /// every load; it does not start a load itself.
        /// </summary>
        public IBannerModel GetLoadedBannerModel()
        {
            return TitleAdvertiseUseCase.GetBannerModel();
        }
        /// <summary>
        /// 広告バナーBtnを押下した際の内容
        /// </summary>
        public void OnBannerClick()
        {
            // Analytics are skipped when the pavilion name is null or empty; the use case click
            // handler runs either way.
            if (!string.IsNullOrEmpty(TitleAdvertiseUseCase.GetPavilionName()))
            {
                Utility.FirebaseAnalytics.GetInstance(TitleAdvertiseUseCase.GetPavilionName()).LogEventTap(Domain.Enumerates.SceneName.Advertise, "banner", TitleAdvertiseUseCase.GetTriggerName(),
                new Utility.FirebaseAnalytics.Parameter("advertise_id", TitleAdvertiseUseCase.GetBannerId()));
            }
            TitleAdvertiseUseCase.OnBannerClick();
        }

        /// <summary>
        /// 広告Galleryを閉じるBtnの処理
        /// </summary>
        public void OnButtonCloseClick(string itemName)
        {
            // The unload waits until the Hide timeline's behaviour stops, so the scene stays
            // loaded while the closing timeline plays. Each call plays Hide again and adds another
            // subscription to its stop event.
            if (!string.IsNullOrEmpty(TitleAdvertiseUseCase.GetPavilionName()))
            {
                Utility.FirebaseAnalytics.GetInstance(TitleAdvertiseUseCase.GetPavilionName()).LogEventTap(Domain.Enumerates.SceneName.Advertise, itemName, TitleAdvertiseUseCase.GetTriggerName(),
                new Utility.FirebaseAnalytics.Parameter("advertise_id", TitleAdvertiseUseCase.GetBannerId()));
            }
            // 閉じるBtnで広告を閉じる
            this.GetPlayableDirector(Domain.Enumerates.TimelineName.TitleAdvertise.Hide).Play();

            // 再生が終了したら閉じる
            this.GetPlayableDirector(Domain.Enumerates.TimelineName.TitleAdvertise.Hide).OnBehaviourStopAsObservable()
                 .Subscribe(_ =>
                 {
                     // 広告シーンを閉じる
                     RoutingUseCase.UnloadScene(SCENE_NAME);
                 });
        }

        /// <summary>
        /// シーンがロードされているかのチェック
        /// </summary>
        public bool LoadedAdvertiseScene()
        {
            // True while the routing use case created by this presenter reports SCENE_NAME as
            // loaded.
            return RoutingUseCase.HasLoaded(SCENE_NAME);
        }

        /// <summary>
        /// バナー画像の表示イベントを計測
        /// </summary>
        public void LogEventShowBanner()
        {
            // Unlike the tap events, the show event carries no item name, only the trigger name
            // and the banner id.
            if (!string.IsNullOrEmpty(TitleAdvertiseUseCase.GetPavilionName()))
            {
                Utility.FirebaseAnalytics.GetInstance(TitleAdvertiseUseCase.GetPavilionName()).LogEventShow(Domain.Enumerates.SceneName.Advertise, TitleAdvertiseUseCase.GetTriggerName()
                , new Utility.FirebaseAnalytics.Parameter("advertise_id", TitleAdvertiseUseCase.GetBannerId()));
            }
        }
        #endregion --パブリックメソッド--

        #region -- プライベートメソッド --
        /// <summary>
        /// 各フィールドをセットアップする.
        /// </summary>
        private void Initialize()
        {
            // モデル取得完了後に受け取る登録処理を追加する.
            GetOrderModelAsObservable()
                .Subscribe(orderModel =>
                {
                    // Every load replaces the banner the use case holds, and GetLoadedBannerModel
                    // then returns the new one.
                    TitleAdvertiseUseCase.RegisterBannerModel(orderModel);
                });
        }
        #endregion --プライベートメソッド--
    }
}

namespace JalsaTia.Common.Advertise.Presentation.Model { }
