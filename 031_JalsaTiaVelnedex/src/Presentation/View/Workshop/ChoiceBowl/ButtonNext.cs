/*
 * Next button for the bowl-choice scene. After the bowl is done it calls Wait and enables input.
 * On the first press followed by a tap it logs a next tap and advances the scene.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.ChoiceBowl
{
    /// <summary>
    ///     次へボタン
    /// </summary>
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter().NoodleBowlDoneAsObservable()
                .Subscribe(_ =>
                {
                    this.Wait();
                    this.RegisterEventActivationHandler();
                    EventActivator.Instance.Activate();
                    // Both the press and the tap are taken once, so repeated tapping cannot call
                    // NextScene twice from one done event.
                    this.OnPointerDownAsObservable()
                        .Take(1)
                        .SelectMany(__ => this.TapAsObservable().Take(1))
                        .Subscribe(__ =>
                        {
                            Common.FirebaseAnalytics.Utility.FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName,
                                "next");
                            this.GetPresenter().NextScene();
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }
    }
}
