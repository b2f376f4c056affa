/*
 * Makes the knead scene's next button usable only after the presenter reports the bowl is done. At
 * that point it calls Wait, registers with EventActivator and activates it, and moves to the next
 * scene after the first press.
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
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Knead
{
    public class ButtonNext : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
        //-------------
        // MonoBehaviour
        //-------------
        protected override void Start()
        {
            base.Start();

            this.GetPresenter().BowlDoneAsObservable()
                .Subscribe(_ =>
                {
                    this.Wait();
                    this.RegisterEventActivationHandler();
                    Singleton<EventActivator>.Instance.Activate();

                    // Take(1) on both the press stream and the TapAsObservable stream means only
                    // the first press after the bowl is done logs the "next" tap and calls
                    // NextScene. Any later press does nothing.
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
