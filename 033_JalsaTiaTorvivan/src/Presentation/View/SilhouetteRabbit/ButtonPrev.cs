/*
 * A button that moves the silhouette rabbit sequence back one step. A press is accepted at most
 * once per second, and only when CanPrev holds. It then waits for the first TapAsObservable value,
 * rewinds the current director and calls Prev. It hides itself if there is no step before the new
 * one. It hides on Next while visible, turns input back on after Prev, and shows again after a
 * non-last step's animation ends when going back is possible. Unlike the next button, its Init
 * does not deactivate the EventActivator.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteRabbit
{
    public class ButtonPrev : UIBehaviour, IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        protected override void Start()
        {
            base.Start();
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Where(_ => this.GetPresenter().CanPrev())
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ =>
                {
                    // Rewinding comes before Prev, while GetCurrentPlayableDirector still gives
                    // the director of the step being left.
                    RewindTimeline(this.GetPresenter().GetCurrentPlayableDirector());
                
                    this.GetPresenter().Prev();

                    // CanPrev is read again after Prev, so reaching the first step hides the
                    // button.
                    SetActiveByCanPrev(this.GetPresenter().CanPrev());
                    
                })
                .AddTo(this);
            
            // The activeSelf check skips the hide when the button is already inactive.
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

            // The last timeline is filtered out, matching the next button, so both stay hidden
            // when the sequence ends.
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
            this.RegisterEventActivationHandler();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Stop ends playback and Evaluate then applies the director's state to the scene at once,
        /// instead of waiting for the next frame.
        /// </summary>
        private void RewindTimeline(PlayableDirector playableDirector)
        {
            playableDirector.Stop();
            playableDirector.Evaluate();
        }
        
        private void SetActiveByCanPrev(bool canPrev)
        {
            gameObject.SetActive(canPrev);
        }

        /// <summary>
        /// Calls Wait, then reactivates the shared EventActivator 100 ms later, the same way the
        /// next button does.
        /// </summary>
        private void EnableButton()
        {
            this.Wait();
            Observable
                .Timer(TimeSpan.FromMilliseconds(100))
                .Subscribe(_ =>
                {
                    EventActivator.Instance.Activate();
                })
                .AddTo(this);
        }
    }
}
