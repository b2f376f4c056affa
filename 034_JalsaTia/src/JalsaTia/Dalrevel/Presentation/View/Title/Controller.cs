/*
 * Scene controller for the title screen, built on the CAFU Controller base with TitlePresenter. It
 * also provides the GetPresenter extension that title views use to reach that presenter.
 */
using UnityEngine;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Core.Presentation.View;
using UnityModule;

namespace JalsaTia.Dalrevel.Presentation.View.Title
{
    public class Controller : Controller<
        Controller,
        TitlePresenter,
        TitlePresenter.Factory>
    {
        // 初期化処理は以下で記述
        // Awakeメソッドだと、同じオブジェクトにアタッチしてるコンポーネントのAwake毎に呼ばれてしまい、
        // イベントの呼ばれる周期がVでなくCになって使いにくいので別のメソッドを使用
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            // EventActivator is deactivated before StartScene runs, so the scene starts with it
            // inactive. ButtonPavilion's Escape filter checks this state.
            Singleton<EventActivator>.Instance.Deactivate();
            this.GetPresenter().StartScene();
        }
    }

    // ViewExtensionを使って、Presenterを取得できるようにする
    public static class ViewExtension
    {
        public static TitlePresenter GetPresenter(this IView view)
        {
            // The view argument is ignored: every IView gets the presenter of the single
            // Controller instance.
            return Controller.Instance.Presenter;
        }
    }
}
