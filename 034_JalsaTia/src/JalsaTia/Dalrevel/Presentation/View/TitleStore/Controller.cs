/*
 * Scene controller for the store screen, built on the CAFU Controller base with
 * TitleStorePresenter. It also provides the GetPresenter extension that store views use to reach
 * that presenter.
 */
using UnityEngine;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Dalrevel.Presentation.View.TitleStore
{
    public class Controller : Controller<
        Controller,
        TitleStorePresenter,
        TitleStorePresenter.Factory>
    {
        // 初期化処理は以下で記述
        // Awakeメソッドだと、同じオブジェクトにアタッチしてるコンポーネントのAwake毎に呼ばれてしまい、
        // イベントの呼ばれる周期がVでなくCになって使いにくいので別のメソッドを使用
        protected override void OnAwake()
        {
            base.OnAwake();
            // Multi-touch is turned off here in OnAwake, which is earlier than the title
            // Controller does it in OnStart.
            Input.multiTouchEnabled = false;
        }

        // 初期化処理は以下で記述
        // Awakeメソッドだと、同じオブジェクトにアタッチしてるコンポーネントのAwake毎に呼ばれてしまい、
        // イベントの呼ばれる周期がVでなくCになって使いにくいので別のメソッドを使用
        protected override void OnStart()
        {
            base.OnStart();
            Application.FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }

    // ViewExtensionを使って、Presenterを取得できるようにする
    public static class ViewExtension
    {
        public static TitleStorePresenter GetPresenter(this IView view)
        {
            // The view argument is ignored, so any IView on this screen gets the
            // TitleStorePresenter of the single Controller.
            return Controller.Instance.Presenter;
        }
    }
}
