/*
 * Advances from the step finish scene to the next scene. After the presenter reports that the
 * dough is done, it calls Wait and turns on event activation. It then waits for one pointer press
 * followed by one tap, logs a "next" tap and calls NextScene.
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
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
                .DoughDoneAsObservable()
                .Subscribe(_ => 
                {
                    this.Wait();

                    this.RegisterEventActivationHandler(true);
                    Singleton<EventActivator>.Instance.Activate();

                    // The two Take(1) calls limit this to one advance for each DoughDone signal.
                    this.OnPointerDownAsObservable()
                        .Take(1)
                        .SelectMany(__ => this.TapAsObservable(true).Take(1))
                        .Subscribe(__ => 
                        {
                            FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");

                            this.GetPresenter().NextScene();
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }
    }
}
