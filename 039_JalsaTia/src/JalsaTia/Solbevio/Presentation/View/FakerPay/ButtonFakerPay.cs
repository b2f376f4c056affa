/*
 * Drives the faker shop's pay button. When the lazy start hook fires, it shows DisableGo if the
 * current player's money is below the faker price. It then sets up one of two triggers. A CPU
 * player facing a payable shop calls Try automatically once control is ready and a fixed delay has
 * passed. Otherwise, each pointer-down waits for control readiness and acts only while DisableGo
 * is hidden. Try notifies the FakerPay presenter and then plays the Faker.Try timeline.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using System;
using TimelineName = JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using SolbevioFirebaseAnalytics = JalsaTia.Solbevio.Utility.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Solbevio.Presentation.View.FakerPay
{
    public class ButtonFakerPay : UIBehaviour, IButtonView, IView
    {
        public GameObject DisableGo;
        public Image Image => GetComponent<Image>();

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);

            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            // The comparison is strict: money 80 against price 100 gives true and shows the
            // overlay, while money exactly equal to the price does not.
            bool isMoneyShort = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money < this.GetPresenter<IPlayerFakerShopPresenter>().GetFakerPrice();
            DisableGo.SetActive(isMoneyShort);

            bool isFakerTrySet = this.GetPresenter<IPlayerFakerShopPresenter>().IsPayableToFakerShop();
            bool isCpu = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU;

            // Both conditions are required; a CPU player whose shop is not payable falls through
            // to the pointer path.
            if (isFakerTrySet && isCpu)
            {
                Observable
                    .ReturnUnit()
                    .SelectMany(_ => this.GetPresenter<global::Presentation.Presenter.IReadyToControlPresenter>().ReadyToControlAsObservable)
                    .Delay(TimeSpan.FromSeconds(Constants.Faker.CPUButtonPressDelaySeconds))
                    .Subscribe(_ =>
                    {
                        Try();
                    })
                    .AddTo(this);
            }
            else
            {
                // Because of SelectMany, each press waits for a ReadyToControl emission, and the
                // DisableGo check runs after that wait rather than at the moment of the press.
                this.OnPointerDownAsObservable()
                    .SelectMany(_ => this.GetPresenter<global::Presentation.Presenter.IReadyToControlPresenter>().ReadyToControlAsObservable)
                    .Where(_ => !DisableGo.activeSelf)
                    .Subscribe(_ =>
                    {
                        // Only the human path logs the tap and deactivates the event activator;
                        // the CPU path calls Try directly.
                        SolbevioFirebaseAnalytics.Instance.LogEventTap("faker_pay", "ok");
                        EventActivator.Instance.Deactivate();
                        Try();
                    })
                    .AddTo(this);
            }
        }

        private void Try()
        {
            // OnTry runs before the Try timeline starts playing.
            this.GetPresenter().OnTry();

            this.GetPresenter()
                .GetPlayableDirector(TimelineName.Faker.Try)
                .Play();
        }
    }
}
