/*
 * Advances the hand-washing sequence on the first press on this object. Take(1) ends the
 * subscription, so later presses do nothing, and AddTo ties the subscription to the component.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.WashHands
{
    public class Pointer : UIBehaviour, IButtonView, IView
    {
        protected override void Start()
        {
            base.Start();
            this.OnPointerDownAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    this.GetPresenter().Next();
                }).AddTo(this);
        }
    }
}
