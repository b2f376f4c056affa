/*
 * Runs the skill screen's scene start, using SkillPresenter built by its factory. After the base
 * start it plays the same BgmResult track the result screen uses and logs a show event. It then
 * runs the presenter's StartScene.
 */
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Music.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    /// <summary>
    /// Controllerクラス
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, SkillPresenter, SkillPresenter.Factory>
    {
        // Start()後に呼び出される処理を記述する場合は、次のメソッドを使用するようにしてください。
        protected override void OnStart()
        {
            base.OnStart();
            this.Presenter.PlayMusic(MusicName.BgmResult, true, true);
            // The show event uses the skill presenter's AnalyticsSceneName. It is logged before
            // StartScene begins the screen's initialisation.
            FirebaseAnalytics<JalsaTia.Dalrevel.Application.FirebaseAnalytics>.Instance.LogEventShow(Presenter.AnalyticsSceneName);
            
            // StartSceneメソッドを呼んで、遷移直後の初期化を開始する
            this.Presenter.StartScene();
        }
    }
}
