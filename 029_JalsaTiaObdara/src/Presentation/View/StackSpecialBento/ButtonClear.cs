/*
 * Clear button for the special bento scene. An accepted tap logs a "clear" tap event and asks the
 * presenter to clear. Pointer-downs are throttled to one per DURATION_SECONDS_ACTIVATE_BUTTON, and
 * each accepted press waits for the first tap that follows it. Because of this, repeated presses
 * inside that interval fire nothing.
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
  public class ButtonClear : UIBehaviour, IButtonView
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
        .Subscribe(_ =>
        {
          // The scene name is converted to snake case and used as the event's scene label.
          FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(SceneName.StackSpecialBento.ToString().CamelToSnake(), "clear");

          this.GetPresenter().Clear();
        })
        .AddTo(this);
    }

    #endregion
  }
}
