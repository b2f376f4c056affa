/*
 * Handles the title screen's play button. The button is put into its waiting state at start. The
 * first completed tap after a press then logs a start event and calls OnTapButtonPlay.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using UnityModule;
using LifeFirebaseAnalytics = JalsaTia.Life.Application.FirebaseAnalytics;

namespace JalsaTia.Life.Presentation.View.Title
{
    public class ButtonPlay : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            this.Wait();
            StartObservingPointerDown();
        }

        private void StartObservingPointerDown()
        {
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Take(1)
                .Subscribe(_ =>
                {
                    // The outer Take(1) closes the stream after this runs once, so the presenter
                    // gets OnTapButtonPlay at most once per button.
                    FirebaseAnalytics<LifeFirebaseAnalytics>.Instance.LogEventTap(
                        this.GetPresenter().AnalyticsSceneName
                        , "start"
                    );
                    this.GetPresenter().OnTapButtonPlay();
                })
                .AddTo(this);
        }
    }
}
