/*
 * Back button for the pilot scene. A pointer press followed by a tap, or an Escape press once the
 * image takes raycasts, logs an analytics tap and calls the presenter's back handler.
 */
using System.Linq;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Evreto.Utility.FirebaseAnalytics;

namespace JalsaTia.Evreto.Presentation.View.Pilot
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            
            // Each press waits for one tap only, and the next press arms a new wait.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => 
                    this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");
                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
            
            // Escape presses are dropped until raycastTarget is on, and First keeps one qualifying
            // press. After that the chain switches to tap events and calls the back handler on
            // each one, since this inner stream has no Take(1).
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile((x) => !GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => 
                    this.TapAsObservable())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
                    this.GetPresenter().OnTapButtonBack();
                })
                .AddTo(this);
        }
    }
}
