/*
 * Opens the parent scene from a title button when a press is followed by a tap, and registers
 * event activation handling on start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.Title
{
    public class ButtonParent : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            // Below, a press within 1 s of the last accepted press is ignored. Each accepted press
            // loads the parent scene only on the first tap that follows it.
            this.RegisterEventActivationHandler(true);

            // 破壊操作を二重処理しないために、一定時間のタップを間引く
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1.0f))
                .SelectMany(_ => this.TapAsObservable(true, true).First())
                .Subscribe(_ => this.GetPresenter().LoadTitleParentScene())
                .AddTo(this);
        }
    }
}
