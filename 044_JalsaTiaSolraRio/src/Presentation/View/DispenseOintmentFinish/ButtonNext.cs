/*
 * Next button for the ointment finish scene. A pointer press passes only while the presenter's
 * shared CanTransition flag is true. The press clears the flag at once, waits for one tap
 * animation, then logs a "next" tap and calls OnTapButtonNext.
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
  // 次へ進むボタン
  public class ButtonNext : UIBehaviour, IButtonView
  {
    protected override void Start()
    {
      base.Start();
      this.RegisterEventActivationHandler(true);
      this.StartObservingPointerDown();
    }

    private void StartObservingPointerDown()
    {
      // Wait is called before the press subscription is made.
      this.Wait();

      this.OnPointerDownAsObservable()
        .Where(_ => this.GetPresenter().CanTransition)
        .Do(_ =>
        {
          // Clearing CanTransition here also blocks ButtonBack, which checks the same presenter
          // flag.
          this.GetPresenter().CanTransition = false;
          return;
        })
        .SelectMany(_ => this.TapAsObservable(true).Take(1))
        .Subscribe(_ =>
        {
          FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");
          this.GetPresenter().OnTapButtonNext();
          return;
        }).AddTo(this);
    }
  }
}
