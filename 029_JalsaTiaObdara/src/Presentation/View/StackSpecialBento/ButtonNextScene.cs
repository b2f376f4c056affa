/*
 * Button that leaves the special bento scene. An accepted tap logs a "next_scene" tap event and
 * asks the presenter to move to the next scene. Wait is called before the tap stream is built.
 * Presses are throttled to one per DURATION_SECONDS_ACTIVATE_BUTTON, and each one waits for the
 * first following tap, so a quick double press triggers only one transition.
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
using JalsaTia.Obdara.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
  // このスクリプトをアタッチするゲームオブジェクトに自動で付与される
  [RequireComponent(typeof(RectTransform))]
  public class ButtonNextScene : UIBehaviour, IButtonView
  {
    #region Properties

    #endregion

    #region Method

    protected override void Start()
    {
      this.RegisterEventActivationHandler(true);

      this.Wait();

      // タップ継続してる時でも一定間隔で
      this.OnPointerDownAsObservable()
        .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
        .SelectMany(_ => this.TapAsObservable().First())
        .Subscribe(_ =>
        {
          FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(SceneName.StackSpecialBento.ToString().CamelToSnake(), "next_scene");

          this.GetPresenter().TransitionToNextScene();
        })
        .AddTo(this);
    }

    #endregion
  }
}
