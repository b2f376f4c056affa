/*
 * Enables the boil clear scene's next button only after BoilPresenter signals clear. At that point
 * it calls Wait, registers the activation handler and activates EventActivator. It then accepts a
 * single press that logs a next tap and asks the presenter for the next scene.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    using UnityModule;

    /// <summary>製麺クリアシーンのnextボタンクラス</summary>
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this
                .GetPresenter()
                .OnClearAsObservable
                .Subscribe(_ =>
                {
                    this.Wait();
                    this.RegisterEventActivationHandler(true);
                    Singleton<EventActivator>.Instance.Activate();
                    // The press subscription is created inside the clear handler, so presses made
                    // before clear are never seen.
                    this
                        .OnPointerDownAsObservable()
                        .Take(1)
                        .SelectMany(__ =>
                        {
                            // Together the two Take(1) calls allow one press and one tap value per
                            // clear signal.
                            return this.TapAsObservable(true, true).Take(1);
                        })
                        .Subscribe(__ =>
                        {
                            Utility.FirebaseAnalytics.Instance.LogEventTap(
                                sceneName: this.GetPresenter().AnalyticsSceneName, 
                                item: "next"
                            );
                            this.GetPresenter().NextScene();
                        })
                        .AddTo(gameObject);
                })
                .AddTo(gameObject);
        }
    }
}
