/*
 * Close button for the fry tutorial. It starts visible only if the presenter reports that tutorial
 * as already shown; otherwise it appears once the tutorial's Show timeline stops. A completed tap,
 * or an Escape press while visible, logs a tap event and asks the presenter to close. Every
 * subscription is tied to this object's lifetime through AddTo.
 */
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace JalsaTia.Dalrevel.Presentation.View.Fry_Tutorial
{
    /// <summary>
    /// [instance] button_close
    /// <summary>
    public class ButtonClose : UIBehaviour,IButtonView
    {
        protected override void Start()
        {
            // When HasShown is false the button stays hidden until the timeline subscription below
            // turns it on.
            gameObject.SetActive(this.GetPresenter().HasShown("FryTutorial"));
            this.GetPresenter().GetPlayableDirector(Application.Enumerate.TimelineName.Fry_Tutorial.Show).OnBehaviourStopAsObservable()
            .Subscribe (_ => {
                gameObject.SetActive(true);
            } )
            .AddTo(this);
            
            StartObservingPointerDown();
            StartObservingKeyDown();
        }


        #region Observing Button Event
        private void StartObservingPointerDown()
        {
            // ThrottleFirst passes the first press and drops any others within one second. Each
            // press that passes then waits for one tap, so one press gives at most one close
            // request.
            this.OnPointerDownAsObservable()
            .ThrottleFirst( System.TimeSpan.FromSeconds(1))
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ =>
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close");

                this.GetPresenter().OnTapButtonClose();
                
            })
            .AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // Escape presses are ignored while hidden and throttled to one per second. Take(1)
            // then ends the stream after the first press, so the keyboard path can close only once
            // in this object's life. The close_android label keeps it apart from the touch path in
            // analytics.
            this.OnKeyDownAsObservable(KeyCode.Escape)
            .Where (_ => gameObject.activeSelf)
            .ThrottleFirst( System.TimeSpan.FromSeconds(1))
            .Take(1)
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ =>
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close_android");

                this.GetPresenter().OnTapButtonClose();
            })
            .AddTo(this);
        }
        #endregion

    }
}
