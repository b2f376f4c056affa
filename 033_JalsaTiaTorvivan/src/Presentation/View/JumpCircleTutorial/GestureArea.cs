/*
 * Turns the tutorial's gesture area on and off and sends accepted gestures to the presenter. The
 * image's raycast target acts as the input gate. It starts closed, and after each finished
 * animation the presenter's CanGesture for that timeline decides whether it opens. Tap, swipe up
 * and swipe down are each filtered by the presenter's matching Can check for the current timeline.
 * An accepted gesture advances the tutorial, closes the gate again and logs which gesture was
 * used.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Domain.Component;
using JalsaTia.Torvivan.Domain.Enumerates;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleTutorial
{
    [RequireComponent(typeof(Gesture), typeof(Image))]
    public class GestureArea : MonoBehaviour, IView
    {
        private void Start()
        {
            // Closed from the start so nothing registers before the first animation has finished.
            GetComponent<Image>().raycastTarget = false;

            this.GetPresenter()
                .OnFinishAnimationAsObservable()
                .Subscribe(timelineName =>
                {
                    GetComponent<Image>().raycastTarget = this.GetPresenter().CanGesture(timelineName);
                })
                .AddTo(this);

            // The Where filter checks the timeline that is current when the touch arrives, not the
            // one that last finished.
            GetComponent<Gesture>().OnTouchAsObservable
                .Where(_ => this.GetPresenter().CanTap(this.GetPresenter().GetCurrentTimelineName()))
                .Subscribe(_ =>
                {
                    this.GetPresenter().Next();
                    // Closing the gate right after Next blocks repeat gestures during the next
                    // animation until OnFinishAnimation reopens it.
                    GetComponent<Image>().raycastTarget = false;
                    FirebaseAnalytics.Instance.LogEventTutorial(
                        "jump_circle_tutorial",
                        new FirebaseAnalytics.Parameter("gesture", "tap")
                    );
                })
                .AddTo(this);

            GetComponent<Gesture>().OnSwipeUpAsObservable
                .Where(_ => this.GetPresenter().CanSwipeUp(this.GetPresenter().GetCurrentTimelineName()))
                .Subscribe(_ =>
                {
                    this.GetPresenter().Next();
                    GetComponent<Image>().raycastTarget = false;
                    FirebaseAnalytics.Instance.LogEventTutorial(
                        "jump_circle_tutorial",
                        new FirebaseAnalytics.Parameter("gesture", "swipe_up")
                    );
                })
                .AddTo(this);

            GetComponent<Gesture>().OnSwipeDownAsObservable
                .Where(_ => this.GetPresenter().CanSwipeDown(this.GetPresenter().GetCurrentTimelineName()))
                .Subscribe(_ =>
                {
                    this.GetPresenter().Next();
                    GetComponent<Image>().raycastTarget = false;
                    FirebaseAnalytics.Instance.LogEventTutorial(
                        "jump_circle_tutorial",
                        new FirebaseAnalytics.Parameter("gesture", "swipe_down")
                    );
                })
                .AddTo(this);
        }
    }
}
