/*
 * Runs the hand-washing scene. On start it logs the show event, starts the main music and plays
 * the current timeline, then calls PlayAnimation again each time the presenter advances. Each
 * director's stop is reported to the presenter as a finished timeline. When the last director
 * stops, the finish advertisement scene is loaded. The registered advertisement actions call the
 * transitions to the menu or to the title.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;

namespace JalsaTia.Torvivan.Presentation.View.WashHands
{
    public class Controller : Controller<Controller, WashHandsPresenter, WashHandsPresenter.Factory>
    {
        private const string ADVERTISEMENT_PLACE_CODE_FINISH = "torvivan_finish";

        /// <summary>
        /// Holds the subscription to the most recently played director's stop, so the next play can
        /// replace it.
        /// </summary>
        private IDisposable FinishAnimationDisposable { get; set; }
        
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("wash_hands");
            this.GetPresenter().PlayMusic(MusicName.Main, true, true);
            PlayAnimation();
            this.GetPresenter()
                .OnNextAsObservable<TimelineName.WashHands>()
                .Select(presenter => this.GetPresenter())
                .Subscribe(presenter =>
                {
                    PlayAnimation();
                }).AddTo(this);
            // The last director is fetched once, here; its stop loads the finish advertisement
            // scene.
            this.GetPresenter().GetLastPlayableDirector()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().LoadFinishAdvertiseScene();
                }).AddTo(this);
            this.GetPresenter().RegisterAdvertiseAction(
                this.GetPresenter().GetFinishPlaceCode(), () => { }, this.GetPresenter().TransitionToMenu,
                this.GetPresenter().TransitionToTitle, JalsaTia.Torvivan.Utility.FirebaseAnalytics.Instance.GetPavilionName(), "wash_hands");
        }
        
        /// <summary>
        /// The previous subscription is disposed first, so only the newest director's stop is
        /// reported. The timeline name is read when the stop fires, not when playback starts.
        /// </summary>
        private void PlayAnimation()
        {
            this.GetPresenter().GetCurrentPlayableDirector().Play();
            FinishAnimationDisposable?.Dispose();
            FinishAnimationDisposable = this.GetPresenter()
                .GetCurrentPlayableDirector()
                .OnBehaviourStopAsObservable()
                .Select(_ => this.GetPresenter().GetCurrentTimelineName())
                .Subscribe(timelineName =>
                {
                    this.GetPresenter()
                        .FinishAnimation(timelineName);
                }).AddTo(this);
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Every IView in this namespace reaches its presenter through the static
        /// Controller.Instance, so these views depend on that instance being set.
        /// </summary>
        public static WashHandsPresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
