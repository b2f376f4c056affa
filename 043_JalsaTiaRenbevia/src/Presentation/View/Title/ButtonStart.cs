/*
 * Runs the start button. When its show animation ends it calls Wait, and its taps go to the
 * presenter's TapButtonStart.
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
    public class ButtonStart : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            
            this.OnEndShowAnimationAsObservable()
                .Subscribe(_ =>
                {
                    this.Wait();
                })
                .AddTo(this);

            // The inner tap stream has no Take(1). Each pointer-down keeps its own inner
            // subscription, and every value that subscription yields calls TapButtonStart.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    this.GetPresenter().TapButtonStart();
                })
                .AddTo(this);
        }
    }
}
