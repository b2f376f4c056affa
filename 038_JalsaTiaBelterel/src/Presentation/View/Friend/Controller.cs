/*
 * Sets up the friend screen. It disables multi-touch, logs a screen-show event, keeps the shared
 * EventActivator deactivated, and plays this object's audio clip whenever the FriendPresenter
 * reports a tap on a friend that is not available. Its ViewExtension routes GetPresenter on any
 * IView in this namespace to the controller singleton's FriendPresenter, which is how ButtonFriend
 * and Heart reach it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;
using UniRx;
using FirebaseAnalytics = JalsaTia.Belterel.Application.FirebaseAnalytics;
using FirebaseAnalyticsPRNM = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.View.Friend
{
    public class Controller : Controller<Controller, FriendPresenter, FriendPresenter.Factory>
    {
        #region プロパティ

        /// <summary>
        /// オーディオソース
        /// </summary>
        private AudioSource AudioSource { get; set; }
        #endregion

        #region ライフサイクル
        
        /// <summary>
        /// 初期化 ※シーンローダーに委譲済みなので、何もする必要なし
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();

            // シングルタッキングで制御したいので
            Input.multiTouchEnabled = false;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            
            FirebaseAnalyticsPRNM.Instance.LogEventShow(Instance.GetPresenter().AnalyticsSceneName);

            // 操作受付のアクティベートフラグをシングルトンで管理しているため、このシーンでは常に禁止しておく
            Singleton<EventActivator>.Instance.Deactivate();

            // Fetched before subscribing, because the callback uses it; it must be on the
            // controller's own GameObject.
            AudioSource = GetComponent<AudioSource>();

            this.GetPresenter().OnTapFriendButtonAsObservable()
                .Subscribe(available =>
                {
                    // Stopping first means repeated taps restart the clip instead of layering it,
                    // and a tap on an available friend silences any clip still playing.
                    AudioSource.Stop();
                    if(!available) AudioSource.Play();
                })
                .AddTo(this);

            this.GetPresenter().StartScene();
        }

        #endregion
    }

    /// <summary>
    /// View拡張
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// View用のプレゼンターを取得
        /// </summary>
        public static FriendPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, FriendPresenter, FriendPresenter.Factory>.Instance.Presenter;
        }
    }
}
