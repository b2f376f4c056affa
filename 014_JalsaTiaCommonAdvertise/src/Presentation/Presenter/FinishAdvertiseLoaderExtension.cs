/*
 * Extension methods let any presenter implementing IFinishAdvertiseLoadablePresenter open the
 * finish advertise scene, pass banner callbacks to its advertise use case, and act on a banner
 * click. The click handler reads the redirect URL of the banner model already registered in the
 * advertise use case, so registration must come first. A URL with the custom schema goes to the
 * pavilion loader after shared objects and factory instances are torn down; any other URL is
 * opened by the platform.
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
using CAFU.Core.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Routing.Data.DataStore;
using CAFU.Music.Domain.Component;

namespace JalsaTia.Common.Advertise.Presentation.Presenter
{
    /// <summary>
    /// ユースケース系のExtension.
    /// </summary>
    public static class FinishAdvertiseLoaderExtension
    {
        #region -- ユースケース系 --
        /// <summary>
        /// カスタムURLスキーマ.
        /// </summary>
        private const string CUSTOM_URL_SCHEMA = "jalsatia://";
        private const string PREFS_KEY_DIRECT_LAUNCH = "DirectLaunch";
        /// <summary>
        /// ファイナルシーンをロードする.
        /// </summary>
        public static void LoadFinishAdvertiseScene(this IFinishAdvertiseLoadablePresenter presenter)
        {
            // Loaded additively, so the calling scene stays loaded underneath the advertise scene.
            presenter.RoutingUseCase.LoadScene(FinishAdvertisePresenter.SCENE_NAME, LoadSceneMode.Additive);
        }

        /// <summary>
        /// バナーの登録
        /// </summary>
        public static void RegisterAdvertiseAction(this IFinishAdvertiseLoadablePresenter presenter, string placeCode,Action onBannerClick, Action onButtonReplayClick, Action onButtonFinishClick, string pavilionName= "", string triggerName = "")
        {
            // Forwards everything unchanged to the advertise use case; pavilion and trigger names
            // default to empty strings when omitted.
            presenter.AdvertiseUseCase.RegisterAdvertiseAction(placeCode, onBannerClick, onButtonReplayClick, onButtonFinishClick ,pavilionName,triggerName);
        }

        /// <summary>
        /// バナーを押下した際の内容
        /// </summary>
        public static void OnClickBanner(this IFinishAdvertiseLoadablePresenter presenter)
        {
            // Needs a banner model already registered in the advertise use case, because its
            // RedirectURL is read here.
            var url = presenter.AdvertiseUseCase.GetBannerModel().RedirectURL;
            var pavilionLoader = new PavilionLoaderUseCase.Factory().Create();
            if (pavilionLoader.IsIncludedCustomSchema(url))
            {
                // 音楽ストップ
                var instance = GameObject.FindObjectOfType<MusicPlayer>();
                // Expects a MusicPlayer with an AudioSource in the loaded scenes; playback stops
                // here before the pavilion switch.
                var audio = instance.GetComponent<AudioSource>();
                audio.Stop();

                //オーディオ破壊
                GameObject.Destroy(GameObject.Find("SingletonAudioListener"));
                GameObject.Destroy(GameObject.Find("SingletonEventSystem"));

                // トランジション
                Factory<TransitionUseCase>.Destroy();
                // ルーチン
                Factory<RoutingUseCase>.Destroy();
                // 現行シーンの破棄
                Factory<InBuildSceneDataStore>.Destroy();

                // Runs only after the music, the audio listener and event system objects, and the
                // transition, routing and scene data store factory instances have been discarded.
                pavilionLoader.LoadWithURI(url);
            }
            else
            {
                // A URL without the custom schema leaves app state untouched and is opened with
                // Application.OpenURL.
                Application.OpenURL(url.ToString());
            }
        }
        #endregion --ユースケース系--

    }
}
