/*
 * Title-scene start button. Each pointer-down waits for the first TapAsObservable value, then logs
 * a start tap and calls OnTapButtonStart. Unlike the back button, it applies no EventActivator
 * check or throttle here.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;


namespace JalsaTia.SolraRio.Presentation.View.Title
{
    public class ButtonStart : UIBehaviour,
        IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
        }

        void StartObservingPointerDown()
        {
            this.Wait();
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "start");
                    this.GetPresenter().OnTapButtonStart();
                })
                .AddTo(this);
        }
    }
}
