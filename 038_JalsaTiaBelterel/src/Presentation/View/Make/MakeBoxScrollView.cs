/*
 * Sets up the make box ScrollRect and scrolls it once the make box timeline has finished. On a
 * repeat visit (HasBeenPlayed) it starts at the top and only reactivates events. On a first visit
 * it tweens the list from bottom to top and then tells the presenter that the auto scroll is done.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using System;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.View.Make
{
    public partial class MakeBoxScrollView : UIBehaviour, IView
    {
        private static readonly float DURATION_SECONDS_AUTO_SCROLL = 3f;

        private ScrollRect ScrollRect { get; set; }
        
        protected override void Start()
        {
            base.Start();

            Initialize();

            StartObservingOnAutoScroll();

            StartOnBeginDrag();
            StartOnDrag();
            StartOnEndDrag();
        }

        private void Initialize()
        {
            ScrollRect = GetComponent<ScrollRect>();
            ScrollRect.RegisterEventActivationHandler();

            if (this.GetPresenter().HasBeenPlayed()){
                // In a ScrollRect, a verticalNormalizedPosition of 1 is the top and 0 is the
                // bottom.
                ScrollRect.verticalNormalizedPosition = 1;
            }
        }

        private void StartObservingOnAutoScroll()
        {
            this.GetPresenter().OnFinishedShowMakeboxTimeline()
                     .Subscribe(_ => {
                         if (this.GetPresenter().HasBeenPlayed()) {
                             EventActivator.Instance.Activate();
                         } else {
                             OnAutoScroll();
                         }
                     })
                     .AddTo(this);
        }

        private void OnAutoScroll()
        {
            // Eases the position from 0 to 1 over 3 seconds. Events are not reactivated on this
            // path, and the completion callback only notifies the presenter.
            ObservableTween.Tween(0f, 1f, DURATION_SECONDS_AUTO_SCROLL, ObservableTween.EaseType.EaseOutCirc)
                .Subscribe(value => ScrollRect.verticalNormalizedPosition = value,
                           () => this.GetPresenter().FinishedAutoScroll())
                .AddTo(this);
        }
    }
}
