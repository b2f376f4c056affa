/*
 * Logs a menu tap with the wrap label and calls the presenter's OnClickButtonWrap whenever a tap
 * follows a pointer down.
 */
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Galrodex.Presentation.View.Menu
{
    public class ButtonWrap : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            // AddTo ties the subscription to this component, so it is disposed when the button is
            // destroyed.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Galrodex.Utility.FirebaseAnalytics>.Instance.LogEventTap("menu", "wrap");
                    this.GetPresenter().OnClickButtonWrap();
                })
                .AddTo(this);
        }
    }
}
