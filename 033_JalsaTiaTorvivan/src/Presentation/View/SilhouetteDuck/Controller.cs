/*
 * Starts the silhouette-duck scene: it logs the show event, plays the main music, plays the
 * current step's timeline, and plays again on each Next. Each played director's stop is reported
 * to the presenter as a finished step, tagged with the timeline name that is current when the stop
 * arrives. When the last director stops, a result is logged and the presenter moves to the next
 * scene. The views in this namespace reach the same presenter through ViewExtension.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using System;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDuck
{
    /// <summary>
    /// 影絵
    /// </summary>
    public class Controller : Controller<Controller, SilhouetteDuckPresenter, SilhouetteDuckPresenter.Factory>
    {
        /// <summary>
        /// オブジェクトが有効になった時に呼ばれる
        /// </summary>
        protected override void OnStart()
        {
            // The base start runs before any presenter call in this method.
            base.OnStart();

            // FirebaseAnalytics
            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow(
                "silhouette_duck"
            );

            // 音楽再生
            this.GetPresenter().PlayMusic(MusicName.Main);

            // 最初のアニメーション
            this.PlayAnimation();

            // アニメーション再生
            this.GetPresenter().OnNextAsObservable<TimelineName.SilhouetteDuck>()
                .Select(_ => this.GetPresenter())        
                .Subscribe(presenter => this.PlayAnimation())
                .AddTo(this);

            // タイムラインが終了したら次のシーンへ
            this.GetPresenter().GetLastPlayableDirector()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Runs only when the last director stops. The result is logged as a success
                    // before the scene is left.
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventResult(
                        "silhouette_duck",
                        true
                    );
                    this.GetPresenter().TransitionToNextScene();
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// 現在の影絵を再生
        /// </summary>
        private void PlayAnimation()
        {
            // Plays whichever director the presenter currently reports. This runs once at start
            // and again on every OnNext.
            this.GetPresenter().GetCurrentPlayableDirector().Play();

            // Drops the stop subscription of the previously played director, so only the newest
            // director reports FinishAnimation. Without it, every earlier director's stop would
            // also report.
            FinishAnimationDisposable?.Dispose();

            // Stored so that the next PlayAnimation call can dispose it. AddTo also disposes it
            // together with this component.
            FinishAnimationDisposable =
                this.GetPresenter().GetCurrentPlayableDirector()
                    .OnBehaviourStopAsObservable()
                    .Select(_ => this.GetPresenter().GetCurrentTimelineName<TimelineName.SilhouetteDuck>())
                    .Subscribe(timelineName =>
                        {
                            // The timeline name is looked up when the stop arrives, not when the
                            // subscription was made.
                            this.GetPresenter().FinishAnimation(timelineName);
                        }
                    )
                    .AddTo(this);
        }

        #region props

        /// <summary>
        /// アニメーションが終了したらインスタンスをdisposeするためのプロパティ
        /// </summary>
        private IDisposable FinishAnimationDisposable { get; set; }

        #endregion
    }
}
