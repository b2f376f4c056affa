/*
 * Shows a banner icon on the title screen once the presenter's banner model has loaded, and sends
 * pointer presses to the presenter to open the title advertise scene. Start sets up two separate
 * subscriptions. The load chain fills the RawImage and fires the Animator's Show trigger. The
 * press chain calls the presenter at most once per second. A failed load destroys the icon's
 * GameObject.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Title
{
    public class AdvertiseIcon : UIBehaviour,
                                 IView,
                                 IButtonView
    {
#region Private constant fields
        private const string TRIGGER_NAME_SHOW = "Show";
        /// <summary>
        /// Minimum gap between accepted presses: with presses at 0 s, 0.4 s and 1.2 s,
        /// ThrottleFirst passes the first and the third.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;
#endregion


#region Unity lifecycle methods
        protected override void Start()
        {
            base.Start();
            
            // Each banner model is loaded through LoadAsObservable before it reaches the handlers,
            // and AddTo ties the subscription to this component's lifetime.
            this
                .GetPresenter()
                .GetBannerModelAsObservable()
                .SelectMany(bannerModel => bannerModel.LoadAsObservable())
                .Subscribe(
                    bannerModel =>
                    {
                        this.RegisterEventActivationHandler(true);
                        
                        this
                            .GetComponent<RawImage>()
                            .color = new Color32(255, 255, 255, 255);
                        
                        this
                            .GetComponent<RawImage>()
                            .texture = bannerModel.Icon.Value;
                        
                        this
                            .GetComponent<Animator>()
                            .SetTrigger(TRIGGER_NAME_SHOW);
                    },
                    exception =>
                    {
                        Destroy(this.gameObject);
                    }
                )
                .AddTo(this);
            
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ => this.GetPresenter().LoadTitleAdvertiseScene())
                .AddTo(this);
        }
#endregion
    }
}
