/*
 * Close button for the practice tutorial. It starts visible only if the presenter reports that
 * tutorial as shown; otherwise it appears when the tutorial's Show timeline stops. A completed tap
 * calls the presenter's close handler. An Escape press while visible first logs a close_android
 * tap event, then closes.
 */
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace JalsaTia.Dalrevel.Presentation.View.Practice_Tutorial
{
    /// <summary>
    /// [instance] button_close
    /// <summary>
    public class ButtonClose : UIBehaviour,IButtonView
    {
        protected override void Start()
        {
            gameObject.SetActive(this.GetPresenter().HasShown("PracticeTutorial"));            
            // Unlike the key path, a completed tap goes straight to OnTapButtonClose with no
            // analytics call and no throttle.
            this.OnPointerDownAsObservable()
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ =>
            {
                {
                    this.GetPresenter().OnTapButtonClose();
                
                }
            })
            .AddTo(this);

            #region Timeline trigger
            this.GetPresenter().GetPlayableDirector(Application.Enumerate.TimelineName.Practice_Tutorial.Show).OnBehaviourStopAsObservable()
            .Subscribe (_ => {
                gameObject.SetActive(true);
            } )
            .AddTo(this);
            #endregion
            
            StartObservingKeyDown();
        }


        #region Observing Button Event
        private void StartObservingKeyDown()
        {
            // There is no Take(1), so Escape keeps working: each press while active, at most one
            // per second, can request another close.
            this.OnKeyDownAsObservable(KeyCode.Escape)
            .Where (_ => gameObject.activeSelf)
            .ThrottleFirst( System.TimeSpan.FromSeconds(1))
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
