/*
 * Scene controller for the skill list screen, built on the CAFU Controller base with
 * SkillListPresenter. It also provides the GetPresenter extension that the SkillList views import.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;
using JalsaTia.Dalrevel.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;

namespace Presentation.View.SkillList
{
    public class Controller : Controller<
        Controller,
        SkillListPresenter,
        SkillListPresenter.Factory>
    {
        // 初期化処理は以下で記述
        // Awakeメソッドだと、同じオブジェクトにアタッチしてるコンポーネントのAwake毎に呼ばれてしまい、
        // イベントの呼ばれる周期がVでなくCになって使いにくいので別のメソッドを使用
        protected override void OnStart()
        {
            base.OnStart();
            this.GetPresenter().PlayMusic(MusicName.BgmResult, true, true);
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }

    // ViewExtensionを使って、Presenterを取得できるようにする
    public static class ViewExtension
    {
        public static SkillListPresenter GetPresenter(this IView view)
        {
            // The view argument is ignored and the presenter of the single Controller instance is
            // returned. ButtonBack and SkillPanel, which sit in the other SkillList namespace,
            // reach it through their using directive.
            return Controller.Instance.Presenter;
        }
    }
}
