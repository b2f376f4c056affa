/*
 * Extension methods let a presenter implementing ITitleAdvertiseLoadablePresenter load a random
 * banner for its place code, expose the loaded-banner stream, open the title advertise scene and
 * handle banner clicks. LoadAdvertise feeds the banner stream. LoadTitleAdvertiseScene waits for
 * one banner, logs it and registers it in the advertise use case, and OnClickBanner then reads the
 * redirect URL of that registered model.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using UnityEngine.SceneManagement;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Model;

namespace JalsaTia.Common.Advertise.Presentation.Presenter
{
    /// <summary>
    /// ユースケース系のExtension.
    /// </summary>
    public static class TitleAdvertiseLoaderExtension
    {
        #region -- ユースケース系 --
        /// <summary>
        /// 広告の読み込み
        /// </summary>
        public static void LoadAdvertise(this ITitleAdvertiseLoadablePresenter presenter)
        {
            // Nothing is returned; the banner arrives later through GetBannerModelAsObservable.
            presenter.BannerUseCase.LoadBannerModel(presenter.AdvertiseUseCase.GetPlaceCode());
        }

        /// <summary>
        /// Advert取得後イベント用Observableを返す.
        /// </summary>
        public static IObservable<IBannerModel> GetBannerModelAsObservable(this ITitleAdvertiseLoadablePresenter presenter)
        {
            return presenter.BannerUseCase.OnLoadBannerModelAsObservable();
        }
        /// <summary>
        /// Galleryの読み込み
        /// </summary>
        public static void LoadTitleAdvertiseScene(this ITitleAdvertiseLoadablePresenter presenter)
        {
            // Galleryを開く際にFirebase計測
            presenter.BannerUseCase.OnLoadBannerModelAsObservable()
                .Take(1)
                .Subscribe(bannerModel =>
                {
                    // Each call takes one banner, so calling this again on the same presenter
                    // logs and registers that call's banner once.
                    if (!string.IsNullOrEmpty(presenter.AdvertiseUseCase.GetPavilionName()))
                    {
                        Utility.FirebaseAnalytics.GetInstance(presenter.AdvertiseUseCase.GetPavilionName()).LogEventTap(Domain.Enumerates.SceneName.Advertise, "banner_icon", presenter.AdvertiseUseCase.GetTriggerName(),
                        new Utility.FirebaseAnalytics.Parameter("advertise_id", bannerModel.Id));
                    }
                    // モデル情報をセットし直す
                    presenter.AdvertiseUseCase.RegisterBannerModel(bannerModel);
                });
            // The one-banner subscription is set up before this load. Because the stream replays
            // its latest non-null value, a banner loaded earlier is logged and registered at once,
            // before the scene starts loading. Otherwise registration waits for the next
            // LoadAdvertise.
            presenter.RoutingUseCase.LoadScene(TitleAdvertisePresenter.SCENE_NAME, LoadSceneMode.Additive);
        }

        /// <summary>
        /// バナーの登録
        /// </summary>
        public static void RegisterAdvertiseAction(this ITitleAdvertiseLoadablePresenter presenter, string placeCode,Action onBannerClick, string pavilionName= "", string triggerName = "")
        {
            // Overload without replay and finish callbacks; pavilion and trigger names default to
            // empty strings.
            presenter.AdvertiseUseCase.RegisterAdvertiseAction(placeCode, onBannerClick, pavilionName, triggerName);
        }

        /// <summary>
        /// バナーを押下した際の内容
        /// </summary>
        public static void OnClickBanner(this ITitleAdvertiseLoadablePresenter presenter)
        {
            // Unlike the finish screen's handler, every URL here, custom schema or not, goes to
            // Application.OpenURL. It needs a banner model registered beforehand, for example by
            // LoadTitleAdvertiseScene.
            Application.OpenURL(presenter.AdvertiseUseCase.GetBannerModel().RedirectURL.ToString());
        }
        #endregion --ユースケース系--

    }
}
