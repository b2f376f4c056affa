/*
 * Enables the noodle machine scene's next button after the presenter's clear event. It calls Wait,
 * registers with EventActivator and activates it, then waits for one press followed by one
 * TapAsObservable emission. That sequence logs a "next" tap and calls the presenter's NextScene.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.Presenter;
using JalsaTia.Common.Projects;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Presentation.Presenter.Index;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.NoodleMachine
{
    public class ButtonNext : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
        //-------------
        // MonoBehaviour
        //-------------
        protected override void Start()
        {
            base.Start();

            this.GetPresenter().NoodleMachineClearAsObservable()
                .Subscribe(_ =>
                {
                    this.Wait();
                    this.RegisterEventActivationHandler();
                    Singleton<EventActivator>.Instance.Activate();

                    // This subscription is created inside the clear handler, so presses before the
                    // stage is cleared are never seen. Both Take(1) calls keep a second press from
                    // logging again or calling NextScene a second time.
                    this.OnPointerDownAsObservable()
                    .Take(1)
                    .SelectMany(__ => this.TapAsObservable().Take(1))
                        .Subscribe(__ =>
                        {
                            // トラッキング
                            FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");

                            this.GetPresenter().NextScene();
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }
    }
}
