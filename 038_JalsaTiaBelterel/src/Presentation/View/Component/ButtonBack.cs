/*
 * Turns the first qualifying tap on this button, or the first Escape key press, into a back
 * navigation. Start registers the activation handler and fetches the IBackButtonPresenter. It then
 * opens two independent streams, and each ends after one pass, so each path can trigger at most
 * once in this component's lifetime. Both paths log a tap event under this scene's analytics name
 * and then call the presenter's OnTapBackButton. They differ only in the event label, "back"
 * versus "back_android".
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalyticsPRNM = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    /// <summary>
    /// 画面上の戻るボタン
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        #region プロパティ
        /// <summary>
        /// プレゼンター
        /// </summary>
        private IBackButtonPresenter Presenter { get; set; }
        #endregion

        #region イベント
        /// <summary>
        /// アクティベート or ディアクティベートをハンドリングできるようにします。
        /// </summary>
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Must run before the subscriptions below, because both handlers read Presenter as
            // soon as any event gets through.
            Initialize();

            // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
            StartObservingOnPointerDown();
            // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
            StartObservingOnKeyDown();
        }
        #endregion

        #region private
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            Presenter = this.GetPresenter<IBackButtonPresenter>();
        }

        /// <summary>
        /// 画面上の戻るボタン
        /// </summary>
        private void OnPointerDown()
        {
            // 戻るボタン遷移後の新しいシーンのPresenterでアナリティクスの処理が動かないため、ここで送信します
            FirebaseAnalyticsPRNM.Instance.LogEventTap(Presenter.AnalyticsSceneName, "back");

            Presenter.OnTapBackButton();
        }

        /// <summary>
        /// Androidの戻るボタン
        /// </summary>
        private void OnKeyDown()
        {
            // 戻るボタン遷移後の新しいシーンのPresenterでアナリティクスの処理が動かないため、ここで送信します
            FirebaseAnalyticsPRNM.Instance.LogEventTap(Presenter.AnalyticsSceneName, "back_android");

            // Same presenter call as the on-screen button, so both inputs lead to the same
            // navigation and differ only in the logged label.
            Presenter.OnTapBackButton();
        }
        #endregion

        #region Rx

        /// <summary>
        /// Take(1) means only the first press is considered, and SelectMany then waits for one
        /// TapAsObservable(true) event. A press that never completes a tap therefore leaves this
        /// path with no further chance to fire.
        /// </summary>
        private void StartObservingOnPointerDown()
        {
            // もしシーン遷移時かつボタン遷移中にタップされてしまうとActivateで止めた入力イベント制御を回避してしまうので
            // RaycastTarget制御フラグをこのViewで持たず、RaycastTargetの値を見て判断するようにしました
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    OnPointerDown();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
        /// </summary>
        private void StartObservingOnKeyDown()
        {
            // Here the Where sits before Take(1), so Escape presses made while the Image's
            // raycastTarget is off are dropped without using up the single pass. The Image is
            // fetched on every press, so the current value is the one checked.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                // ヘルプ画面などには割って入れないよう
                .Where(_ => GetComponent<Image>().raycastTarget)
                .Take(1)
                // もしシーン遷移時かつボタン遷移中にタップされてしまうとActivateで止めた入力イベント制御を回避してしまうので
                // RaycastTarget制御フラグをこのViewで持たず、RaycastTargetの値を見て判断するようにしました
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    OnKeyDown();
                })
                .AddTo(this);
        }
        #endregion
    }
}
