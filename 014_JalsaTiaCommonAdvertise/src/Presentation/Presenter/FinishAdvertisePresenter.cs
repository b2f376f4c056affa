/*
 * Drives the finish advertise scene. It loads a random banner for the place code held by its
 * finish advertise use case and stores each loaded banner back into that use case. It also turns
 * banner, replay and finish button presses into analytics events, followed by the use case's own
 * handlers. The Factory gives each presenter its own banner, finish advertise and timeline use
 * cases, then calls Initialize, which subscribes to the banner stream once for the presenter's
 * lifetime. LoadOrderModel has to be called to feed that stream.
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
using CAFU.Core.Utility;
using CAFU.Routing.Data.DataStore;
using CAFU.Music.Domain.Component;
using JalsaTia.Common.Advertise.Domain.Model;

namespace JalsaTia.Common.Advertise.Presentation.Presenter
{
    public class FinishAdvertisePresenter : ITimelinePresenter<JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.FinishAdvertise, JalsaTia.Common.Advertise.Data.Entity.TimelineEntity.FinishAdvertise>
    {
        #region -- Factory --
        #region -- インスタンスの生成 --
        /// <summary>
        ///  ファクトリ.
        /// </summary>
        public class Factory : DefaultPresenterFactory<FinishAdvertisePresenter>
        {
            /// <summary>
            ///  各フィールドをセットアップする.
            /// </summary>
            /// <param name="instance">
            ///  初期化するインスタンス.
            /// </param>
            protected override void Initialize(FinishAdvertisePresenter instance)
            {
                base.Initialize(instance);
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.FinishAdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.FinishAdvertise, JalsaTia.Common.Advertise.Data.Entity.TimelineEntity.FinishAdvertise>.Factory().Create();
                // Called after the use cases are assigned because Initialize subscribes to
                // BannerUseCase's stream; reversing the order would dereference a null property.
                instance.Initialize();
            }
        }
        #endregion --インスタンスの生成--
        #endregion -- Factory --

        #region -- プロパティ --
        private IBannerUseCase BannerUseCase { get; set; } = null;
        private IFinishAdvertiseUseCase FinishAdvertiseUseCase { get; set; } = null;
        public ITimelineUseCase<JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.FinishAdvertise, JalsaTia.Common.Advertise.Data.Entity.TimelineEntity.FinishAdvertise> TimelineUseCase { get; private set; }
        /// <summary>
        /// FinishAdvertiseLoaderExtension.LoadFinishAdvertiseScene loads this scene by this name,
        /// so changing it changes which scene that extension opens.
        /// </summary>
        public const string SCENE_NAME = "Common_FinishAdvertise";
        #endregion -- プロパティ --

        #region -- パブリックメソッド --
        /// <summary>
        ///  広告の情報を読み込む.
        /// </summary>
        public void LoadOrderModel()
        {
            // Nothing is returned; the picked banner arrives later through the banner stream,
            // where the subscription made in Initialize registers it in FinishAdvertiseUseCase.
            BannerUseCase.LoadBannerModel(FinishAdvertiseUseCase.GetPlaceCode());
        }

        /// <summary>
        /// BannerModel取得完了通知用Observableを返す.
        /// </summary>
        public IObservable<IBannerModel> GetOrderModelAsObservable()
        {
            // Replays the latest loaded banner to each new subscriber and skips the initial null
            // state.
            return BannerUseCase.OnLoadBannerModelAsObservable();
        }

        /// <summary>
        /// 広告バナーBtnを押下した際の内容
        /// </summary>
        public void OnBannerClick()
        {
            // A null or empty pavilion name turns analytics off for this press, while the use case
            // handler below still runs.
            if (!string.IsNullOrEmpty(FinishAdvertiseUseCase.GetPavilionName()))
            {
                // The advertise_id parameter comes from the finish advertise use case, which
                // Initialize's subscription fills with each loaded banner.
                Utility.FirebaseAnalytics.GetInstance(FinishAdvertiseUseCase.GetPavilionName()).LogEventTap(Domain.Enumerates.SceneName.Advertise, "banner", FinishAdvertiseUseCase.GetTriggerName(),
                new Utility.FirebaseAnalytics.Parameter("advertise_id", FinishAdvertiseUseCase.GetBannerId()));
            }
            FinishAdvertiseUseCase.OnBannerClick();
        }

        /// <summary>
        /// 再生ボタンを押下した際の内容
        /// </summary>
        public void OnButtonReplayClick()
        {
            // Same analytics rule as the banner press, but the replay event carries no advertise
            // id.
            if (!string.IsNullOrEmpty(FinishAdvertiseUseCase.GetPavilionName()))
            {
                Utility.FirebaseAnalytics.GetInstance(FinishAdvertiseUseCase.GetPavilionName()).LogEventTap(Domain.Enumerates.SceneName.Advertise, "replay", FinishAdvertiseUseCase.GetTriggerName());
            }
            FinishAdvertiseUseCase.OnButtonReplayClick();
        }

        /// <summary>
        /// 閉じるを押下した際の内容
        /// </summary>
        public void OnButtonFinishClick(string itemName)
        {
            // The caller's itemName is logged as the tapped item, so different close controls can
            // be told apart in analytics.
            if (!string.IsNullOrEmpty(FinishAdvertiseUseCase.GetPavilionName()))
            {
                Utility.FirebaseAnalytics.GetInstance(FinishAdvertiseUseCase.GetPavilionName()).LogEventTap(Domain.Enumerates.SceneName.Advertise, itemName, FinishAdvertiseUseCase.GetTriggerName());
            }
            FinishAdvertiseUseCase.OnButtonFinishClick();
        }

        /// <summary>
        /// バナー画像の表示イベントを計測
        /// </summary>
        public void LogEventShowBanner()
        {
            // Only logs a show event; unlike the click handlers, nothing is passed on to the use
            // case.
            if (!string.IsNullOrEmpty(FinishAdvertiseUseCase.GetPavilionName()))
            {
                Utility.FirebaseAnalytics.GetInstance(FinishAdvertiseUseCase.GetPavilionName()).LogEventShow(Domain.Enumerates.SceneName.Advertise, FinishAdvertiseUseCase.GetTriggerName(),
                    new Utility.FirebaseAnalytics.Parameter("advertise_id", FinishAdvertiseUseCase.GetBannerId()));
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
                    // Each load, including repeated LoadOrderModel calls, replaces the banner the
                    // use case holds.
                    FinishAdvertiseUseCase.RegisterBannerModel(orderModel);
                });
        }
        #endregion --プライベートメソッド--

    }
}
