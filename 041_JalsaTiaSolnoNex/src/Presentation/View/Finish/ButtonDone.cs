/*
 * Done button on the finish screen: each pointer down leads into a tap stream whose events log the
 * tap and call the presenter's OnClickButtonDone.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.Finish
{
    public class ButtonDone : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            
            // There is no Take(1) here, so every pointer down adds another tap stream, unlike the
            // tutorial's close button.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("finish", "done");
                    this.GetPresenter().OnClickButtonDone();
                });
        }
    }
}
