/*
 * Button that sends the truck start scene on to its next scene when tapped.
 */
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTruckStart
{
    public class NextButton : UIBehaviour, IButtonView, IView
    {
        #region View Life-Cycle
        
        protected override void Start()
        {
            base.Start();
            this.Wait();
            // Take(1) keeps only the first pointer down, and SelectMany then forwards each value
            // TapAsObservable emits, so taps count only after the button has been pressed once.
            this.OnPointerDownAsObservable()
                        .Take(1)
                        .SelectMany(_ => this.TapAsObservable())
                        .Subscribe(_ => this.GetPresenter().TransitionToNextScene())
                        .AddTo(this);
        }

        #endregion
    }
}
