/*
 * Button on the title screen that leaves for the JalsaTia scene, from a pointer press or from the
 * Escape key. Each path logs a tap to Firebase Analytics with the scene name and a label, back or
 * back_android, then calls LoadJalsaTiaScene. AddTo ties both subscriptions to this component's
 * lifetime.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Utility;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace JalsaTia.Norterel.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour, IButtonView
    {

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            // A press opens a one-second window that drops further presses, and each press that
            // passes then waits for one value from TapAsObservable. For example, presses at 0.0s
            // and 0.4s lead to one load.
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back");
                    this.GetPresenter().LoadJalsaTiaScene();
                })
                .AddTo(this);

            // Escape counts only while the Image accepts raycasts and the presenter allows the
            // key. It then gets the same throttle and the same single tap wait.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .Where(_ => this.GetPresenter().EnableEscapeKey())
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back_android");
                    this.GetPresenter().LoadJalsaTiaScene();
                })
                .AddTo(this);
        }
    }
}
