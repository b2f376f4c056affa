/*
 * Runs the silhouette crab scene. On start it logs the show event, plays background music and the
 * first timeline, and then plays the current timeline again on each presenter advance; when the
 * last director stops, it logs the result and moves to the next scene. PlayAnimation keeps a
 * single stop subscription for the current director and forwards that timeline's name to the
 * presenter's FinishAnimation, which the buttons observe. ViewExtension gives every view the
 * presenter held by this Controller's singleton instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using System;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteCrab
{
    public class Controller : Controller<
        Controller,
        SilhouetteCrabPresenter,
        SilhouetteCrabPresenter.Factory>
    {
        private IDisposable FinishAnimationDisposable { get; set; }

        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("silhouette_crab");

            // BGMの再生
            this.GetPresenter().PlayMusic(MusicName.Main, true, true);

            // 1つ目のスライドを表示する
            PlayAnimation();

            this.GetPresenter()
                .OnNextAsObservable()
                .Select(presenter => this.GetPresenter())
                .Subscribe(presenter =>
                {
                    // アニメーションを再生させる
                    PlayAnimation();
                })
                .AddTo(this);

            this.GetPresenter().GetLastPlayableDirector()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventResult("silhouette_crab", true);
                    this.GetPresenter().TransitionToNextScene();
                })
                .AddTo(this);
        }

        private void PlayAnimation()
        {
            this.GetPresenter().GetCurrentPlayableDirector().Play();
            // Disposing the previous subscription first means only the director now playing can
            // report a finish; otherwise an earlier director's stop would still reach
            // FinishAnimation.
            FinishAnimationDisposable?.Dispose();
            FinishAnimationDisposable = this.GetPresenter()
                .GetCurrentPlayableDirector().OnBehaviourStopAsObservable()
                .Select(_ => this.GetPresenter().GetCurrentTimelineName())
                .Subscribe(timelineName =>
                {
                    // 最後のスライドではない場合NextButtonアクティブイベントを発火
                    this.GetPresenter().FinishAnimation(timelineName);
                })
                .AddTo(this);
        }
    }

    public static class ViewExtension
    {
        public static SilhouetteCrabPresenter GetPresenter(this IView view)
        {
            // Every view resolves the presenter through this static Instance, so views depend on a
            // Controller instance being available.
            return Controller<Controller, SilhouetteCrabPresenter, SilhouetteCrabPresenter.Factory>.Instance.Presenter;
        }
    }
}
