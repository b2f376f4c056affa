/*
 * Closes the udon tutorial on a tap or on the Escape key, logging the tap first. The button is
 * hidden when the tutorial has not been watched and is shown again when the tutorial show timeline
 * stops. Each close path fires at most once, because every chain ends in Take(1).
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.UdonTutorial
{
    public class CloseButton : UIBehaviour, IButtonView
    {
        private Image Image { get; set; }

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            this.Image = GetComponent<Image>();
            if (!this.GetPresenter().GetWatchedTutorial())
            {
                this.gameObject.SetActive(false);
            }
            // A pointer down must come first, then the next tap closes the tutorial; later taps
            // are ignored.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Utilty.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName,
                        "close");
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
            // Escape counts only while the image accepts raycasts and the object is active, and
            // even then the close waits for a following tap.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => this.Image.raycastTarget && this.gameObject.activeSelf)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Utilty.FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName,
                        "close_android");
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);

            // This reactivation is how the button hidden above reappears.
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.UdonTutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.gameObject.SetActive(true);
                })
                .AddTo(this);
        }
    }
}
