/*
 * Starts the kick-shoe result scene: it logs the screen, plays the main music, turns input events
 * on and loads the presenter. It then plays the timeline the presenter picks for the result. A
 * timeline whose name contains "New" also logs a new_record show event. Afterwards, the record is
 * updated only when the presenter says so.
 */
using UnityEngine;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeResult
{
    /// <summary>
    /// [View] リザルトシーンにおける入力処理などとリザルト用プレゼンタとの仲立ちを行うクラス
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, KickShoeResultPresenter, KickShoeResultPresenter.Factory>
    {
        /// <summary>
        /// 生成時に一度だけ呼ばれるメソッド
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("kick_shoe_result");
            // 音楽再生
            Presenter.PlayMusic(MusicName.Main);
            EventActivator.Instance.Activate();

            Presenter.Load();

            // リザルトタイムライン開始
            var timeline = Presenter.GetDirectorFromResult();
            // The new_record event depends only on the director's GameObject name, so renaming
            // that object changes whether the event is logged.
            if ( timeline.name.Contains("New") )
            {
                FirebaseAnalytics.Instance.LogEventShow("kick_shoe_result", new FirebaseAnalytics.Parameter("trigger", "new_record"));
            }
            timeline.Play();

            // 記録更新が必要なら更新
            if ( Presenter.NeedUpdateRecord() )
            {
                Presenter.UpdateRecord();
            }
        }
    }
}
