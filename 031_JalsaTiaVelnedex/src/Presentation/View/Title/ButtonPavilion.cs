/*
 * Wires the title screen's pavilion button so that a pointer press or the Escape key logs a back
 * tap and asks the title presenter to load the JalsaTia scene. Both paths require the presenter's
 * EnableEscapeKey and share one throttle window. Each then waits for one value from
 * TapAsObservable before acting. The key path also requires the shared EventActivator to be
 * active. All subscriptions are tied to the game object's lifetime.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Title
{
    /// <summary>トップ画面のパビリオンボタンクラス</summary>
    public class ButtonPavilion : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Length of the ThrottleFirst window used by both input paths: after one press passes,
        /// presses within this many seconds are dropped. For example, presses at 0 s and 0.6 s give
        /// one action, and a press at 1.2 s gives another.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            this
                .OnPointerDownAsObservable()
                .Where(_ => this.GetPresenter().EnableEscapeKey())
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ =>
                {
                    // Take(1) ends each inner sequence after its first value, so a press that
                    // passes the throttle triggers at most one scene load.
                    return this.TapAsObservable(true, true).Take(1);
                })
                .Subscribe(_ =>
                {
                    Utility.FirebaseAnalytics.Instance.LogEventTap(
                        sceneName: this.GetPresenter().AnalyticsSceneName,
                        item: "back"
                    );

                    this.GetPresenter().LoadJalsaTiaScene();
                })
                .AddTo(gameObject);

            // Escape-key path, logged as back_android. Unlike the pointer path, it also checks
            // EventActivator, so the key is ignored while input is deactivated, for example while
            // the title Controller keeps it off.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Singleton<EventActivator>.Instance.IsActive())
                .Where(_ => this.GetPresenter().EnableEscapeKey())
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ =>
                {
                    return this.TapAsObservable(true, true).Take(1);
                })
                .Subscribe(_ =>
                {
                    Utility.FirebaseAnalytics.Instance.LogEventTap(
                        sceneName: this.GetPresenter().AnalyticsSceneName,
                        item: "back_android"
                    );

                    this.GetPresenter().LoadJalsaTiaScene();
                })
                .AddTo(gameObject);
        }
    }
}
