using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UnityModule;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Projects;
using JalsaTia.Common.Projects.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Knead
{
    /// <summary>
    /// Back button for the knead scene, enabled only once the bowl is done.
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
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
                    // Activation handling is registered only after the bowl is done, so the button
                    // stays inert earlier.
                    this.RegisterEventActivationHandler();
                    Singleton<EventActivator>.Instance.Activate();

                    StartObservingPointerDown();
                    StartObservingKeyDown();
                })
                .AddTo(this);
        }

        void StartObservingPointerDown()
        {
            // A press plays the tap animation and the back action runs when it ends; Take(1) makes
            // the back action fire once, so repeated taps cannot start two transitions.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventBack(this.GetPresenter().AnalyticsSceneName);
                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }

        void StartObservingKeyDown()
        {
            // Escape is the Android back key; it plays the tap animation and leaves when it ends,
            // and it fires at most once.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // トラッキング
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");

                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }
    }
}
