/*
 * Back button for the ointment finish scene, fired by a pointer press or the Escape key. Both
 * paths check and then clear the presenter's CanTransition flag before the tap animation. Other
 * input that reads this flag, such as ButtonNext, is then filtered out. After the tap completes,
 * each path logs analytics and calls OnTapButtonBack.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;
using JalsaTia.SolraRio.Presentation.Presenter;
using JalsaTia.SolraRio.Presentation.Presenter.Component;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.SolraRio.Presentation.View.DispenseOintmentFinish
{
  // 戻るボタン
  public class ButtonBack : UIBehaviour, IButtonView
  {
    protected override void Start()
    {
      base.Start();
      this.RegisterEventActivationHandler(true);
      this.StartObservingPointerDown();
      this.StartObservingKeyDown();
    }

    private void StartObservingPointerDown()
    {
      // Show is called before the press subscription is made.
      this.Show();

      this.OnPointerDownAsObservable()
        .Where(_ => this.GetPresenter().CanTransition)
        .Do(_ =>
        {
          // The flag is cleared on press rather than after the tap. This blocks a second press, or
          // the other button, while the tap animation runs.
          this.GetPresenter().CanTransition = false;
          return;
        })
        .SelectMany(_ => this.TapAsObservable(true).Take(1))
        .Subscribe(_ =>
        {
          FirebaseAnalytics.Instance.LogEventBack(this.GetPresenter().AnalyticsSceneName);
          this.GetPresenter().OnTapButtonBack();
          return;
        }).AddTo(this);
    }

    private void StartObservingKeyDown()
    {
      // Escape is ignored until the presenter reports the timeline loaded. Because Take(1) comes
      // before the Where, the stream ends after the first Escape past that point, even if that
      // press is filtered out.
      this.OnKeyDownAsObservable(KeyCode.Escape)
        .SkipUntil(this.GetPresenter().LoadedCompleteTimelineAsObservable())
        .Take(1)
        .Where(_ => this.GetPresenter().CanTransition)
        .Do(_ =>
        {
          this.GetPresenter().CanTransition = false;
          return;
        })
        .SelectMany(_ => this.TapAsObservable(true))
        .Subscribe(_ =>
        {
          // The "back_android" tap tag marks the key path. The pointer path logs LogEventBack
          // instead.
          FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
          this.GetPresenter().OnTapButtonBack();
          return;
        }).AddTo(this);
    }
  }
}
