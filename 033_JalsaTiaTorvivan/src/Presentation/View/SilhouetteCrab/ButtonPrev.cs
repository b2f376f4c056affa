/*
 * Drives the backward button of the silhouette crab slides, mirroring the forward button but gated
 * by the presenter's CanPrev. A throttled press-and-tap rewinds the playing timeline, steps the
 * presenter back, and hides the button when no earlier slide remains. The presenter's streams hide
 * it on advance, switch the event activator on after going back, and show it after a non-final
 * animation finishes. Init hides the object at the end of Start, and the presenter subscriptions
 * make it visible again later.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteCrab
{
    public class ButtonPrev : UIBehaviour, IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        protected override void Start()
        {
            base.Start();
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Where(_ => this.GetPresenter().CanPrev())
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(presenter =>
                {
                    // Rewinding happens before Prev, so it acts on the director that was current
                    // when the tap landed.
                    RewindTimeline(this.GetPresenter().GetCurrentPlayableDirector());
                    this.GetPresenter().Prev();
                    SetActiveByCanPrev(this.GetPresenter().CanPrev());
                })
                .AddTo(this);

            this.GetPresenter()
                .OnNextAsObservable()
                .Where(_ => this.GetPresenter().CanPrev() && gameObject.activeSelf)
                .Subscribe(_ =>
                {
                    this.Hide();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnPrevAsObservable()
                .Where(_ => this.GetPresenter().CanPrev())
                .Subscribe(_ =>
                {
                    EnableButton();
                })
                .AddTo(this);

            // Same rule as the next button: finishing the last timeline does not bring this button
            // back.
            this.GetPresenter()
                .OnFinishAnimationAsObservable()
                .Where(timelineName => timelineName != this.GetPresenter().GetLastTimelineName())
                .Select(_ => this.GetPresenter().CanPrev())
                .Subscribe(canPrev =>
                {
                    SetActiveByCanPrev(canPrev);
                    if (canPrev)
                    {
                        this.ShowAsObservable()
                            .Where(_ => canPrev)
                            .Subscribe(_ =>
                            {
                                EnableButton();
                            })
                            .AddTo(this);
                    }
                })
                .AddTo(this);

            Init();
        }

        private void Init()
        {
            // Unlike the next button, Init leaves the event activator as it is.
            this.RegisterEventActivationHandler(true);
            gameObject.SetActive(false);
        }

        private void RewindTimeline(UnityEngine.Playables.PlayableDirector playableDirector)
        {
            // Stop ends playback, and Evaluate applies the director's resulting state to the scene
            // right away instead of waiting for a later frame.
            playableDirector.Stop();
            playableDirector.Evaluate();
        }

        private void SetActiveByCanPrev(bool canPrev)
        {
            gameObject.SetActive(canPrev);
        }

        private void EnableButton()
        {
            // Same 100 ms delayed activation as the next button, cancelled along with this
            // component.
            this.Wait();
            Observable
                .Timer(TimeSpan.FromMilliseconds(100))
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);
        }
    }
}
