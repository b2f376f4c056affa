/*
 * Handles the title screen's back-to-pavilion action from two sources: a press on the button and
 * the Escape key. Each source waits for one completed tap, logs its own label and calls
 * OnTapButtonPavilion. Each stream closes after its first handled tap.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using UnityModule;
using System;
using LifeFirebaseAnalytics = JalsaTia.Life.Application.FirebaseAnalytics;

namespace JalsaTia.Life.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            //クリックした時
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Take(1)
                .Subscribe(_ =>
                {
                    // The outer Take(1) ends this stream after the first handled tap, so later
                    // presses on the button do nothing.
                    FirebaseAnalytics<LifeFirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName
                        , "back"
                    );
                    this.GetPresenter().OnTapButtonPavilion();
                })
                .AddTo(this);

            //Androidの戻るボタンを押した時
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Singleton<EventActivator>.Instance.IsActive())
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Take(1)
                .Subscribe(_ =>
                {
                    // Reached only when the Escape press came while EventActivator was active and
                    // a tap then completed; the back_android label tells it apart from a button
                    // press.
                    FirebaseAnalytics<LifeFirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName
                        , "back_android"
                    );
                    this.GetPresenter().OnTapButtonPavilion();
                })
                .AddTo(this);
        }
    }
}
