/*
 * Sets up the arrival scene. The generic base builds the ArrivalPresenter through its factory.
 * OnStart turns off multi-touch, logs a show event with the presenter's scene name and then starts
 * the scene. ViewExtension gives every view in this namespace the same presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Arrival
{
    /// <summary>
    /// コントローラ
    /// </summary>
    public class Controller : Controller<Controller, ArrivalPresenter, ArrivalPresenter.Factory>
    {
        #region Events
        /// <summary>
        /// 開始処理を行う
        /// </summary>
        protected override void OnStart()
        {
            // 基底の処理を呼ぶ
            base.OnStart();

            // マルチタッチを無効とする
            UnityEngine.Input.multiTouchEnabled = false;

            // アナリティクスにイベントを送信する
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

            // シーンを開始する
            this.GetPresenter().StartScene();
        }
        #endregion
    }


    /// <summary>
    /// ビューの拡張メソッド群
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// プレゼンターを取得する
        /// </summary>
        public static ArrivalPresenter GetPresenter(this IView view)
        {
            // The view argument is ignored. Every view resolves the presenter through the static
            // Controller.Instance, so views only work while this controller exists.
            return Controller.Instance.Presenter;
        }
    }
}
