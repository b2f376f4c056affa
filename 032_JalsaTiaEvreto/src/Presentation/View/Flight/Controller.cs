/*
 * Starts the flight screen: after the base start it disables multi-touch, logs the screen-show
 * event, starts the flight music, has the presenter set the landmark and finally runs the
 * presenter's per-scene start. Each call uses GetPresenter, which returns the FlightPresenter of
 * Controller.Instance.
 */
using AccessorUtility;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Flight
{
    /// <summary>
    /// フライト画面のViewクラス.
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, FlightPresenter, FlightPresenter.Factory>
    {
        /// <summary>
        /// 開始時の処理.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // マルチタッチを禁止する
            UnityEngine.Input.multiTouchEnabled = false;

            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

            // BGMを再生する
            this.GetPresenter().PlayMusic(MusicName.Flight);

            this.GetPresenter().SetLandmark();

            // 各シーン開始時の処理を行う
            this.GetPresenter().StartScene();
        }
    }
}
