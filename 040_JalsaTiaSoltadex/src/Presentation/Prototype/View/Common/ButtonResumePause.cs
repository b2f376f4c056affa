/*
 * Button view that toggles resume and pause through its presenter on each pointer-down, after
 * registering with the event activation handler.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.ResumePause.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Common
{
    public class ButtonResumePause : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Share gives both subscriptions below a single underlying pointer-down subscription,
            // so they see the same events.
            IObservable<PointerEventData> onPointerDownAsObservable = this.OnPointerDownAsObservable().Share();

            onPointerDownAsObservable
                .Subscribe(_ => this.GetPresenter<IResumePausePresenter>().ResumeOrPause())
                .AddTo(this);

            // For each pointer-down, this waits for the first following tap and discards its
            // value.
            onPointerDownAsObservable
                .SelectMany(it => this.TapAsObservable().First())
                .Subscribe(_ => {})
                .AddTo(this);
        }
    }
}
