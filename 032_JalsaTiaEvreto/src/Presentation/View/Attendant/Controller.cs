/*
 * Sets up the attendant scene with an AttendantPresenter built by the generic base. OnAwake asks
 * the presenter, viewed as IAvatarPartsPresenter, to load avatar parts. OnStart turns off
 * multi-touch, logs a show event, plays the main music and then starts the scene. Keeping the
 * parts load in OnAwake separates it from the scene-start steps in OnStart. ViewExtension lets
 * views in this namespace reach the presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
    /// <summary>
    /// コントローラ
    /// </summary>
    public class Controller : Controller<Controller, AttendantPresenter, AttendantPresenter.Factory>
    {
        #region Events
        /// <summary>
        /// 起動処理を行う
        /// </summary>
        protected override void OnAwake()
        {
            // 基底の処理を呼ぶ
            base.OnAwake();

            // 素体の表示に必要なオブジェクトの読み込みを行う
            this.GetPresenter<IAvatarPartsPresenter>().LoadAvatarParts();
        }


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

            // メイン音楽を再生する
            this.GetPresenter().PlayMusic(MusicName.Main, true, true);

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
        public static AttendantPresenter GetPresenter(this IView view)
        {
            // This namespace has its own ViewExtension, so views here get the AttendantPresenter,
            // while Arrival views get the ArrivalPresenter through the same method name.
            return Controller.Instance.Presenter;
        }
    }
}
