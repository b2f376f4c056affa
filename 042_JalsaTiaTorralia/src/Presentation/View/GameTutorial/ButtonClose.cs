/*
 * Close button for the tutorial. If the presenter allows it at the beginning, the button listens
 * for input at once. Otherwise it hides itself and starts listening only after the presenter's
 * show timeline finishes. A pointer press or an Escape key press, each followed by the button's
 * tap observable, logs an analytics tap event and calls OnTapButtonClose.
 */
namespace JalsaTia.Torralia.Presentation.View.GameTutorial
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Common.Button.Presentation.View;
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityModule;

    public class ButtonClose : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            Initialize();
        }

        void Initialize()
        {
            if(this.GetPresenter().CanShowCloseButtonAtBeginning)
            {
                StartObservingOnPointerDown();
            } else {
                this.Hidden();
                StartObservingShowTimelineFinished();
            }
        }

        void StartObservingOnPointerDown()
        {
            // Take(1) on both the press and the tap means each path fires at most once. The
            // pointer path and the Escape path are independent, and each logs its own analytics
            // label.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    //firebase analytics
                    FirebaseAnalytics<JalsaTia.Torralia.Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close");
                    this.GetPresenter().OnTapButtonClose();
                })
                .AddTo(this);

            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    //firebase analytics
                    FirebaseAnalytics<JalsaTia.Torralia.Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close_android");
                    this.GetPresenter().OnTapButtonClose();
                })
                .AddTo(this);
        }

        void StartObservingShowTimelineFinished()
        {
            // Take(1) shows the button on the first finish only and sets up the tap handling just
            // once, so no duplicate subscriptions are made.
            this.GetPresenter().ShowTimelineFinishedAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    this.Show();
                    StartObservingOnPointerDown();
                })
                .AddTo(this);
        }
    }
}
