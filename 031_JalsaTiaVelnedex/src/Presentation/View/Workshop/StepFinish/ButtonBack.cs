/*
 * Returns from the step finish scene to the title screen once the presenter reports that the dough
 * is done. On that signal it turns on event activation and starts two listeners: one for a pointer
 * press and one for the Escape key. Each listener waits for a tap, logs an analytics event and
 * transitions to the title.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.StepFinish
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
                .DoughDoneAsObservable()
                .Subscribe(_ => 
                {
                    // Event activation is set up only here, after the dough is done.
                    this.RegisterEventActivationHandler(true);
                    Singleton<EventActivator>.Instance.Activate();

                    StartObservingPointerDown();
                    StartObservingKeyDown();

                })
                .AddTo(this);
        }

        private void StartObservingPointerDown()
        {
            // Take(1) on both streams makes this listener fire once; another press needs a new
            // DoughDone signal to subscribe again.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(__ => this.TapAsObservable(true).Take(1))
                .Subscribe(__ => 
                {

                    FirebaseAnalytics.Instance.LogEventBack(this.GetPresenter().AnalyticsSceneName);

                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // Unity reports the Android back button as Escape, and this path logs its tap under
            // "back_android".
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {

                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");

                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);
        }
    }
}
