/*
 * Back button for the photography scene that also acts as the webcam stop trigger. A pointer-down,
 * or Escape while the Image takes raycasts, is throttled and calls OnTapButtonBack after the tap
 * animation. The stop-trigger stream fires at once on any Escape or pointer-down, with no throttle
 * or raycast check, so the stop signal comes before the back action.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Application.Presenter;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.Presenter.Recapture;
using JalsaTia.Obdara.Application;
using CAFU.WebCam.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    public class ButtonBack : UIBehaviour, IButtonView, IStopWebCamTrigger
    {
        // Life cycle

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            this.StartObservingPointerDown();
            this.StartObservingKeyDown();
        }

        // Functions

        void StartObservingPointerDown()
        {
            this.OnPointerDownAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                this.GetPresenter().OnTapButtonBack();
            })
            .AddTo(this);
        }

        void StartObservingKeyDown()
        {
            this.OnKeyDownAsObservable(KeyCode.Escape)
            .Where(_ => this.GetComponent<Image>().raycastTarget)
            .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => {
                this.GetPresenter().OnTapButtonBack();
            })
            .AddTo(this);
        }
        /// <summary>
        /// Merges the two streams into one Unit stream that fires on every Escape or pointer-down.
        /// </summary>
        IObservable<Unit> IStopWebCamTrigger.TriggerAsObservable()
            => this.OnKeyDownAsObservable(KeyCode.Escape)
            .Merge(this.OnPointerDownAsObservable().AsUnitObservable())
            .AsUnitObservable();
    }
}
