/*
 * Forwards taps on the parent button to the title presenter's OnTapButtonParent. Each pointer-down
 * starts a tap stream that Take(1) limits to one value, so one press gives at most one call. This
 * button has no throttle.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.Title
{
    public class ButtonParent : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnTapButtonParent();
                })
                .AddTo(this);
        }
    }
}
