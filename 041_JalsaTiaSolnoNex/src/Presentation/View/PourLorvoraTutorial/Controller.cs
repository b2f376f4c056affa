/*
 * Starts the tutorial. It deactivates the EventActivator, logs a show event, and plays the Show
 * timeline. Before that, it subscribes to the Hide timeline's behaviour stop so that the presenter
 * unloads the scene when Hide finishes. Only Show is played here.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvoraTutorial
{
    //====================================================================================================
    /// <summary>
    /// チュートリアルコントローラー
    /// </summary>
    //====================================================================================================
    public class Controller :
        Controller<
            Controller,
            PourLorvoraTutorialPresenter,
            PourLorvoraTutorialPresenter.Factory>
    {
        #region // UNITY CALLBACK METHODS

        // 開始時
        protected override void OnStart()
        {
            base.OnStart();

            // イベントアクティベーターを無効化
            EventActivator.Instance.Deactivate();

            // 画面表示の送信
            FirebaseAnalytics.Instance.LogEventShow("pour_lorvora_tutorial");

            // 非表示演出が終了したら
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.PourLorvoraTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    // シーンのアンロード
                    this.GetPresenter()
                        .UnloadScene();
                });

            // タイムラインの再生
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.PourLorvoraTutorial.Show)
                .Play();
        }

        #endregion
    }
}
