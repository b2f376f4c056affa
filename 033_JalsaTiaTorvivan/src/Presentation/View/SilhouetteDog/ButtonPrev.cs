/*
 * Back button for the silhouette dog sequence. A press followed by a tap rewinds the current
 * timeline and asks the presenter to step back, then hides the button if no earlier step remains.
 * Presenter events keep it in step with navigation: it hides on advance, re-enables after going
 * back, and reappears when a non-last animation finishes. Unlike the next button, its Init leaves
 * the EventActivator untouched.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDog
{
    public class ButtonPrev : UIBehaviour, IButtonView
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1;

        protected override void Start()
        {
            base.Start();

            // One pointer-down per second passes the throttle, and only while going back is
            // possible. The first tap after it does the work.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Where(_ => this.GetPresenter().CanPrev<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ => 
                {
                    // The current director is stopped and re-evaluated before Prev changes which
                    // timeline is current.
                    this.RewindTimeline(this.GetPresenter().GetCurrentPlayableDirector());
                    this.GetPresenter().Prev<Domain.Enumerates.TimelineName.SilhouetteDog>();
                    SetActiveByCanPrev(this.GetPresenter().CanPrev<Domain.Enumerates.TimelineName.SilhouetteDog>());
                })
                .AddTo(this);

            // Hide is only called when the button is active and still able to go back.
            this.GetPresenter().OnNextAsObservable<Domain.Enumerates.TimelineName.SilhouetteDog>()
                .Where(_ => this.GetPresenter().CanPrev<Domain.Enumerates.TimelineName.SilhouetteDog>() && this.gameObject.activeSelf)
                .Subscribe( _ => this.Hide())
                .AddTo(this);

            // After stepping back, input is re-enabled only if a further step back is still
            // possible.
            this.GetPresenter().OnPrevAsObservable<Domain.Enumerates.TimelineName.SilhouetteDog>()
                .Where(_ => this.GetPresenter().CanPrev<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Subscribe(_ => this.EnableButton())
                .AddTo(this);

            // This follows the same rule as the next button. After a non-last timeline finishes,
            // the button is shown when going back is allowed, and input is re-enabled once showing
            // completes.
            this.GetPresenter().OnFinishAnimationAsObservable<Domain.Enumerates.TimelineName.SilhouetteDog>()
                .Where(timelineName => timelineName != this.GetPresenter().GetLastTimelineName<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Where(_ => this.GetPresenter().CanPrev<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Select(_ => this.GetPresenter().CanPrev<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Subscribe(canPrev =>
                {
                    this.SetActiveByCanPrev(canPrev);
                    if(canPrev)
                    {
                        this.ShowAsObservable()
                            .Where(_ => canPrev)
                            .Subscribe(_ => this.EnableButton())
                            .AddTo(this);
                    }
                })
                .AddTo(this);

            this.Init();
        }

        private void Init()
        {
            this.RegisterEventActivationHandler();
            this.gameObject.SetActive(false);
        }

        private void RewindTimeline(UnityEngine.Playables.PlayableDirector playableDirector)
        {
            // Evaluate runs after Stop so the director's tracks are applied again once playback
            // has stopped.
            playableDirector.Stop();
            playableDirector.Evaluate();
        }

        private void SetActiveByCanPrev(bool canPrev)
        {
            this.gameObject.SetActive(canPrev);
        }

        private void EnableButton()
        {
            this.Wait();

            // Input is re-activated 100 ms after Wait.
            Observable.Timer(System.TimeSpan.FromMilliseconds(100))
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);
        }
    }
}
