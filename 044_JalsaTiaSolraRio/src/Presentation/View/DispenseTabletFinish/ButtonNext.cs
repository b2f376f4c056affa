/*
 * Provides the finish scene's next button. After Wait, a pointer down proceeds only while the
 * presenter's shared CanTransition flag is set, and clears it. One following tap is then logged
 * and forwarded to OnTapButtonNext. Because the flag is shared with ButtonBack, only one of the
 * two buttons can start a transition.
 */
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine.EventSystems;
using JalsaTia.SolraRio.Utility;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTabletFinish
{
    public class ButtonNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            this.Wait();

            this.OnPointerDownAsObservable()
                .Where(_ => this.GetPresenter().CanTransition)
                .Do(_ => this.GetPresenter().CanTransition = false)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    SolraRio.Utility.FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");
                    this.GetPresenter().OnTapButtonNext();
                })
                .AddTo(this);
        }
    }
}
