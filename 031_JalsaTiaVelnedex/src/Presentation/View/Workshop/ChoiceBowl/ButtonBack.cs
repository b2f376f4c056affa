/*
 * Back button for the bowl-choice scene that ignores input until the presenter reports the bowl
 * done. Then it registers and activates input and starts two one-shot watchers. One is a pointer
 * press followed by a tap, the other the Escape key followed by a tap. Each logs an analytics
 * event and moves to the title scene.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Utility;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.ChoiceBowl
{
    /// <summary>
    ///     戻るボタン
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter().NoodleBowlDoneAsObservable()
                .Subscribe(_ =>
                {
                    // Registration and activation happen here rather than in Start, so the button
                    // does nothing before the bowl is done.
                    this.RegisterEventActivationHandler();
                    EventActivator.Instance.Activate();
                    StartObservingPointerDown();
                    StartObservingKeyDown();
                })
                .AddTo(this);
        }

        private void StartObservingPointerDown()
        {
            // Take(1) on both the press and the following tap makes each watcher fire at most
            // once; the press only arms it and the tap commits.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(__ => this.TapAsObservable().Take(1))
                .Subscribe(__ =>
                {
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventBack(
                        this.GetPresenter().AnalyticsSceneName);
                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // Unity reports the Android back button as Escape, hence the back_android label; like
            // the pointer path it waits for a tap after the key.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName, "back_android");
                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }
    }
}
