/*
 * Handles the title screen's parent button. After input activation is registered, each pointer
 * press waits for the first value from TapAsObservable(true, true), then logs a 'title'/'parent'
 * tap and calls the presenter's OnClickButtonParent.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Title
{
    public class ButtonParent : UIBehaviour,
                                IView,
                                IButtonView
    {
#region Unity lifecycle methods
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);

            // Take(1) limits each press to one click, even if the tap observable emits more.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("title", "parent");

                        this
                            .GetPresenter()
                            .OnClickButtonParent();
                    }
                );
        }
#endregion
    }
}
