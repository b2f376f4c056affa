/*
 * Turns this image into the shop's cancel button, which closes its own scene through the close
 * presenter. All wiring waits until the lazy event hook reports start. From then on a press-down
 * deactivates the event activator, and a following tap logs an analytics cancel event keyed by
 * scene name, then closes. If the CPU shop presenter reports no buyable item, a tap after control
 * becomes ready also closes. DisableGo is switched on while the no-saving show timeline plays and
 * switched off when it stops.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Shop;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Timeline.Presentation.Presenter;
using Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    [RequireComponent(typeof(Image))]
    public class ButtonShopCancel : UIBehaviour, IButtonView, IView
    {
        private Image Image { get { return GetComponent<Image>(); } }
        /// <summary>
        /// Must be assigned in the inspector, since both no-saving timeline handlers call SetActive
        /// on it.
        /// </summary>
        public GameObject DisableGo;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => 
                {
                    this.OnStarted();
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            GetComponent<Image>().OnPointerDownAsObservable()
                .Subscribe(_ => 
                {
                    // Runs on every press-down, ahead of the tap handlers below, which also start
                    // from press-down or tap.
                    EventActivator.Instance.Deactivate();
                });

            // Each false from the presenter waits for the next ready-to-control signal, pauses 1.5
            // seconds, then closes on the first tap after that. First() ends the inner tap stream,
            // so one ready signal leads to at most one close.
            this.GetPresenter<ICPUShopPresenter>().HasCPUBuyableItemAsObservable
                .Where((buyable) => !buyable)
                .SelectMany(_ => this.GetPresenter<IReadyToControlPresenter>().ReadyToControlAsObservable)
                .Delay(TimeSpan.FromSeconds(1.5f))
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ => OnPress())
                .AddTo(this);

            GetComponent<Image>().OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ =>             
                {
                    // The scene name picks the analytics label; a scene other than these three
                    // closes without logging.
                    if (gameObject.scene.name == "Solbevio_Shop1Button")
                    {
                        FirebaseAnalytics.Instance.LogEventTap("shop1", "cancel");
                    }
                    else if (gameObject.scene.name == "Solbevio_Shop3Button")
                    {
                        FirebaseAnalytics.Instance.LogEventTap("shop3", "cancel");
                    }
                    else if (gameObject.scene.name == "Solbevio_FakerPay")
                    {
                        FirebaseAnalytics.Instance.LogEventTap("faker_pay", "cancel");
                    }
                    OnPress();
                })
                .AddTo(this);
            
            this.GetPresenter<ICommonPlayableDirectorPresenter>().GetShowNoSavingPlayableDirector()
                .OnGraphStartAsObservable()
                .Subscribe(_ => 
                {
                    DisableGo.SetActive(true);
                })
                .AddTo(this);

            this.GetPresenter<ICommonPlayableDirectorPresenter>().GetShowNoSavingPlayableDirector()
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    DisableGo.SetActive(false);
                })
                .AddTo(this);
        }

        /// <summary>
        /// Closes the scene that holds this button, not the active scene.
        /// </summary>
        private void OnPress()
        {
            this.GetPresenter<IClosePresenter>().Close(gameObject.scene);
        }
    }
}
