/*
 * Drives the splash scene. On start it logs the splash show event, attaches Firebase Messaging
 * callbacks and listens for the Splash timeline's behaviour to stop, then starts the scene. When
 * the timeline stops, FinishSplashAnimation is called, which the inline notes tie to the fade that
 * Content plays and reports.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using Firebase.Messaging;
using JalsaTia.Top.Application.Enumerate;
using static JalsaTia.Top.Application.Enumerate.TimelineName;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Top.Presentation.View.Splash
{
    /// <summary> View層へ通知を行うコントローラー</summary>
    public class Controller : Controller<Controller, SplashPresenter, SplashPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Utility.FirebaseAnalytics.Instance.LogEventShow("splash");

            // Register Callback
            FirebaseMessaging.TokenReceived += (sender, args) => { };
            FirebaseMessaging.MessageReceived += (sender, args) => { };

            this.GetPresenter()
                .GetPlayableDirector<TimelineName.Splash, TimelineEntity.Splash>(TimelineName.Splash.Splash)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // NOTE: アニメーション終了後にフェードアニメーションが始まり
                    // NOTE: フェードアニメーション終了後に遷移されるようにする
                    this.GetPresenter().FinishSplashAnimation();
                });

            // The stop subscription is made before StartScene, so a stop emitted while the scene
            // starts is not missed.
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static SplashPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.GetPresenter<SplashPresenter>();
        }
    }
}
