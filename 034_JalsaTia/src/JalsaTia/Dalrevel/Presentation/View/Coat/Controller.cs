/*
 * Starts the coat scene. After the base start, it logs a Firebase Analytics show event under the
 * presenter's scene name, then calls StartScene, so the event is recorded before the scene begins.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine;

namespace JalsaTia.Dalrevel.Presentation.View.Coat
{
    /// <summary>コートシーンの Controller（MVP の Presentation層 に含む Controller。Presenter だけでは各シーンの状態や Timeline、リソースを管理することができずシーン遷移後にシーンがリセットされてしまうため、状態を保持している場所。Singleton で動作しているので外部から参照を取得するの推奨しない）</summary>
    public class Controller : Controller<Controller, CoatPresenter, CoatPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance
                .LogEventShow<string>(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }
}
