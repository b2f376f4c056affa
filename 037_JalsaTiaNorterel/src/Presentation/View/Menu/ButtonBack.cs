/*
 * Reacts to Escape, which Unity also reports for the Android back key. While the Image accepts
 * raycasts, each press subscribes to the first item of TapAsObservable, and Switch drops any
 * earlier pending subscription. That item sends the menu to the title and logs a "back_android"
 * tap event.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Norterel.Presentation.View.Menu
{
    public class ButtonBack : UIBehaviour,IButtonView, IView
    {
        protected override void Start()
        {
            base.Start();
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => this.GetComponent<Image>().raycastTarget)
                .Select(_ => this.TapAsObservable().First())
                .Switch()
                .Subscribe(_ => {
                    this.GetPresenter().TransitionToTitle();
                    FirebaseAnalytics.Instance.LogEventTap<IAnalyticsPresenter>(this.GetPresenter<IAnalyticsPresenter>(), "back_android");
                })
                .AddTo(this);
        }
    }
}
