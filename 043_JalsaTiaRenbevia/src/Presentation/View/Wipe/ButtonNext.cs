/*
 * Tap button on the wipe scene that asks the wipe presenter to move to the next scene.
 */
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.Wipe
{
    public class ButtonNext : UIBehaviour, IButtonView, IView
    {
        #region View Life-Cycle
        
        protected override void Start()
        {
            base.Start();
            this.Wait();
            // Taps are only taken after a first pointer down; each tap after that calls
            // TransitionToNextScene again.
            this.OnPointerDownAsObservable()
                        .Take(1)
                        .SelectMany(_ => this.TapAsObservable())
                        .Subscribe(_ => this.GetPresenter().TransitionToNextScene())
                        .AddTo(this);
        }

        #endregion
    }
}
