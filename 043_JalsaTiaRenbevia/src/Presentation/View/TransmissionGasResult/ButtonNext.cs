/*
 * Moves from the transmission result screen to the next scene when the button is pressed.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGasResult
{
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.Wait();
            // ThrottleFirst passes the first pointer-down and drops any others within the next
            // second, so repeated presses inside that window request the transition only once; the
            // subscriber runs once per passed pointer-down.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Select(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    this.GetPresenter<TransmissionGasResultPresenter>().TransitionToNextScene();
                })
                .AddTo(this);
        }
    }
}
