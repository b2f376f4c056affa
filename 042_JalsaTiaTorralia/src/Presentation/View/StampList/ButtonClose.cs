/*
 * Closes the stamp list scene once, either from a touch or from the Escape key, and logs which
 * input was used before calling the presenter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torralia.Application;

namespace JalsaTia.Torralia.Presentation.View.StampList
{
  /// <summary>
  /// 戦利品シーンを閉じるボタン
  /// </summary>
  public class ButtonClose : UIBehaviour, IButtonView
  {
    protected override void Start()
    {
      base.Start();

      this.RegisterEventActivationHandler();

      this.StartObservingOnPointerDown();
    }

    /// <summary>
    /// クリックの監視を開始する
    /// </summary>
    void StartObservingOnPointerDown()
    {
      // Only the first pointer-down is observed, and only the first tap value after it fires, so
      // this path can close the scene once; AddTo ends the subscription when this component is
      // destroyed.
      this.OnPointerDownAsObservable()
        .Take(1)
        .SelectMany(_ => this.TapAsObservable().Take(1))
        .Subscribe(_ =>
        {
          // 「²ボタンタップ」を送信
          FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close");

          this.GetPresenter().OnTapButtonClose();

        }).AddTo(this);

      // Unity reports the Android back key as Escape, hence the separate "close_android" label;
      // this path also fires once and still waits for a tap value before closing.
      this.OnKeyDownAsObservable(KeyCode.Escape)
        .Take(1)
        .SelectMany(_ => this.TapAsObservable().Take(1))
        .Subscribe(_ =>
        {
          // 「²ボタンタップ」を送信
          FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close_android");

          this.GetPresenter().OnTapButtonClose();

        }).AddTo(this);
    }
  }
}
