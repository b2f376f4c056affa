/*
 * Makes the title screen's start button log a start tap and move to the workshop knead step once
 * TapAsObservable emits after a pointer press. It also turns the shared EventActivator on as soon
 * as the button starts.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Title
{
    /// <summary>トップ画面のスタートボタンクラス</summary>
    public class ButtonStart : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            // Activates the shared EventActivator singleton right away, which also affects other
            // views that check IsActive, such as the pavilion button's Escape path.
            Singleton<EventActivator>.Instance.Activate();
            this
                .OnPointerDownAsObservable()
                .SelectMany(_ =>
                {
                    // There is no throttle here, so each pointer press starts its own inner
                    // subscription, and First() lets through only the first value of each.
                    return this.TapAsObservable(true, true).First();
                })
                .Subscribe(_ =>
                {
                    Utility.FirebaseAnalytics.Instance.LogEventTap(
                        sceneName: this.GetPresenter().AnalyticsSceneName,
                        item: "start"
                    );

                    this.GetPresenter().TransitionToWorkshopKnead();
                })
                .AddTo(gameObject);
        }
    }
}
