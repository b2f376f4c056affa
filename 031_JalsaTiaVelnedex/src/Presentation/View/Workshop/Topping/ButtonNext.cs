/*
 * Shows the next button once the topping presenter reports the clear state. It then advances to
 * the next scene after one pointer press followed by one tap, logging a "next" tap first.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Topping
{
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
                .OnClearAsObservable()
                .Subscribe(_ => 
                {
                    this.RegisterEventActivationHandler(true);
                    Singleton<EventActivator>.Instance.Activate();

                    // The press listener is subscribed before the Show trigger fires, so it
                    // already exists when the button appears.
                    this.OnPointerDownAsObservable()
                        .Take(1)
                        .SelectMany(__ => this.TapAsObservable(true).Take(1))
                        .Subscribe(__ => 
                        {
                            FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");

                            this.GetPresenter().NextScene();
                        })
                        .AddTo(this);

                    GetComponent<Animator>().SetTrigger("Show");
                })
                .AddTo(this);
        }
    }
}
