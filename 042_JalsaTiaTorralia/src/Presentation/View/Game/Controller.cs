/*
 * Scene controller for the game. On awake it turns off multi-touch. On start it logs a show event
 * under the presenter's analytics scene name, starts the scene through the presenter, and then
 * subscribes to quiz changes. Each new quiz is shown through the presenter, and its answer voice
 * is played on this object's AudioSource, which RequireComponent keeps present.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using CAFU.Routing;
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Torralia.Application;
    using JalsaTia.Torralia.Presentation.View.Common.Controls;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UniRx;
    using UnityEngine;
    using JalsaTia.Torralia.Datastore;
    using System;
    using JalsaTia.Torralia.Domain.Data;
    using JalsaTia.Torralia.Application.Enumerate;

    [RequireComponent(typeof(AudioSource))]
    public class Controller : Controller<Controller, GamePresenter,  GamePresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            //マルチタップを無効にする
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            //firebase analytics
            FirebaseAnalytics<JalsaTia.Torralia.Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

            //シーンスタート
            this.GetPresenter().StartScene();

            //Observer
            StartObservingOnCurrentQuizChange();
        }

        void StartObservingOnCurrentQuizChange()
        {
            this.GetPresenter().CurrentQuizChangeAsObservable()
                .Subscribe(quiz =>
                {
                    this.GetPresenter().ShowQuiz();
                    // PlayOneShot lets consecutive answer voices overlap instead of cutting off
                    // one that is still playing.
                    GetComponent<AudioSource>().PlayOneShot(quiz.AnswerVoice);
                })
                .AddTo(this);
        }
    }
}
