/*
 * Reward button on the stamp note. A completed tap after a pointer-down asks StampNotePresenter to
 * show the stamp note reward. The button is shown or hidden at Start according to
 * IsRewardButtonActive.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.StampNote
{
    public class ButtonReward : UIBehaviour, IButtonView
    {
        private void Start()
        {
            transform.RegisterEventActivationHandler(true);

            // ThrottleFirst drops taps that come within 500 ms of the last accepted one.
            // TakeUntilDisable ends the stream when the object is disabled.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).First())
                .ThrottleFirst(TimeSpan.FromMilliseconds(500))
                .TakeUntilDisable(this)
                .Subscribe(_ => { ShowStamp(); })
                .AddTo(this);
            
            var presenter = this.GetPresenter<StampNotePresenter>();
            var isActive = presenter.IsRewardButtonActive();
            // When isActive is false, the object is disabled right after subscribing.
            // TakeUntilDisable then completes the tap stream, and Start does not run again to
            // renew it.
            gameObject.SetActive(isActive);
        }

        private void ShowStamp()
        {
            var presenter = this.GetPresenter<StampNotePresenter>();
            presenter.ShowStampNoteReward();
        }
    }
}
