/*
 * Runs the tutorial's close button. It makes its Image raycastable, then on a tap, or on the first
 * Escape press while it is raycastable and active, logs an analytics tap and calls
 * OnClickButtonClose. Its active state follows the presenter's tutorial-watched signal, and
 * Watched is called when the Show timeline's behaviour stops.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.HandlingTutorial
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            this.RegisterEventActivationHandler();
            this.GetComponent<Image>().raycastTarget = true;
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<global::JalsaTia.Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName,"close");
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
            
            // esc挙動
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => this.GetComponent<Image>().raycastTarget && this.gameObject.activeSelf)
                .First()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<global::JalsaTia.Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName,"close_android");
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
            
            // The watched flag sets whether the GameObject is active, which also gates the Escape
            // path through activeSelf.
            this.GetPresenter()
                .OnChangeTutorialAsObservable()
                .Subscribe(watched =>
                {
                    this.gameObject.SetActive(watched);
                });

            // Marks the tutorial as watched when the Show timeline's behaviour stops playing.
            this.GetPresenter()
            .GetPlayableDirector(TimelineName.Handling_Tutorial.Show)
            .OnBehaviourStopAsObservable()
            .Subscribe(_ =>
            {
                this.GetPresenter().Watched();
            });
        }
    }
}
