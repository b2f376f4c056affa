/*
 * Scene controller. On start it turns off multi-touch so that only one touch is tracked, logs a
 * show event under the presenter's scene name, and starts the main music. It then asks the
 * presenter to start the scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// Controller。
    /// </summary>
    public class Controller : Controller<Controller, LuggagePresenter, LuggagePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // 複数タップを無効にする
            UnityEngine.Input.multiTouchEnabled = false;

            FirebaseAnalytics.Instance.LogEventShow(ViewExtension.GetPresenter(this).AnalyticsSceneName);

            // BGMを再生する
            ViewExtension.GetPresenter(this).PlayMusic(MusicName.Main, true, true);

            ViewExtension.GetPresenter(this).StartScene();
        }
    }
}
