/*
 * Runs the udon result scene. On start it sets the main music and pitch, logs the show and score
 * events, and logs the first evaluation. It then registers the advertise flow with its replay and
 * finish callbacks and starts the result effect a tenth of a second later. When the presenter
 * reports the result finished, it logs the finish scene and loads the finish advertise scene. The
 * extension class lets every view in this namespace reach the same presenter.
 */
using System;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, UdonResultPresenter,
        UdonResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            this.GetPresenter().MusicUseCase.Play(MusicName.Main, true, true);
            this.GetPresenter().MusicUseCase.SetPitch(1.0f);
            
            FirebaseAnalytics<Utilty.FirebaseAnalytics>.Instance
                .LogEventShow(this.GetPresenter().AnalyticsSceneName);
            FirebaseAnalytics<Utilty.FirebaseAnalytics>.Instance.LogEventScore(
                this.GetPresenter().AnalyticsSceneName,
                this.GetPresenter().ScoreUserCase.GetUdonScore());
            
            // Take(1) keeps only the first evaluation, so the star rating is logged once per scene
            // start.
            this.GetPresenter().OnEvaluationAsObservable()
                .Take(1)
                .Subscribe(x => {
                    FirebaseAnalytics<Utilty.FirebaseAnalytics>.Instance
                        .LogEventEvaluation(this.GetPresenter().AnalyticsSceneName, x);
                })
                .AddTo(this);

            //結果からフィニッシュへ遷移するフロー
            this.GetPresenter().RegisterAdvertiseAction(
                "pribetia_finish",
                () => { },
                () => this.GetPresenter().OnButtonReplayClick(),
                () => this.GetPresenter().OnButtonFinishClick(),
                FirebaseAnalytics<Utilty.FirebaseAnalytics>.Instance.GetPavilionName(),
                "finish_udon");
            
            // ResultStart runs 0.1 s after OnStart rather than inside it, so Start has already run
            // on the other views and their subscriptions are in place when the effect begins.
            Observable.ReturnUnit()
                .Delay(TimeSpan.FromSeconds(0.1f))
                .Subscribe(_ =>
                {
                    //演出スタート
                    this.GetPresenter().ResultStart();
                })
                .AddTo(this);
            
            // 結果終了時の演出
            this.GetPresenter().OnFinishResultAsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Utilty.FirebaseAnalytics>.Instance.LogEventShow(
                        this.GetPresenter().AnalyticsFinishSceneName);
                    this.GetPresenter().LoadFinishAdvertiseScene();
                })
                .AddTo(this);
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The argument is ignored, so every view resolves to Controller.Instance's presenter.
        /// Controller must therefore be initialized before any view calls this.
        /// </summary>
        public static UdonResultPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
