/*
 * Runs the result screen's scene start, using ResultPresenter built by its factory. After the base
 * start it plays the BgmResult track on loop and logs a show analytics event under the presenter's
 * scene name. Only then does it ask the presenter to run StartScene.
 */
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Music.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    /// <summary>
    /// Controllerクラス
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, ResultPresenter, ResultPresenter.Factory>
    {
        // Start()後に呼び出される処理を記述する場合は、次のメソッドを使用するようにしてください。
        protected override void OnStart()
        {
            base.OnStart();
            this.Presenter.PlayMusic(MusicName.BgmResult, true, true);
            // The show event is logged before StartScene, so it is recorded before any of the
            // screen's own initialisation runs.
            FirebaseAnalytics<JalsaTia.Dalrevel.Application.FirebaseAnalytics>.Instance.LogEventShow(Presenter.AnalyticsSceneName);
            
            // StartSceneメソッドを呼んで、遷移直後の初期化を開始する
            this.Presenter.StartScene();
        }
    }
}
