/*
 * Next button for the special bento scene. Each accepted tap reads the current food type and logs
 * a tap event named "next_" followed by that type in snake case. It then advances the presenter to
 * the next food type. Presses are throttled, and each one waits for a single tap, as in the clear
 * button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;
using UnityModule;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Utility;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
  // このスクリプトをアタッチするゲームオブジェクトに自動で付与される
  [RequireComponent(typeof(RectTransform))]
  public class ButtonNext : UIBehaviour, IButtonView
  {
    #region Properties

    #endregion

    #region Method

    protected override void Start()
    {
      this.RegisterEventActivationHandler(true);

      // タップ継続してる時でも一定間隔で
      this.OnPointerDownAsObservable()
        .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
        .SelectMany(_ => this.TapAsObservable().First())
        .Select(_ =>
        {
          // The food type is read here, before NextFoodTypeState runs in the subscriber. The
          // logged event therefore names the step being left, not the one being entered.
          return this.GetPresenter().GetCurrenFoodType();
        })
        .Subscribe(currentFoodType =>
        {
          var firebaseEventName = $"next_{currentFoodType.ToString().CamelToSnake()}";

          FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(SceneName.StackSpecialBento.ToString().CamelToSnake(), firebaseEventName);

          // Advancing happens only after the analytics event is logged, keeping the event tied to
          // the old state.
          this.GetPresenter().NextFoodTypeState();
        })
        .AddTo(this);
    }

    #endregion
  }
}
