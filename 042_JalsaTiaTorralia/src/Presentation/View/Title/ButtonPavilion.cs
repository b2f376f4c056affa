/*
 * Returns from the title screen toward pavilion selection, by touch or by the Escape key, through
 * two matching guarded pipelines. Presses are throttled to one per second and refused while the
 * back flag is off or an advertisement or parent scene is loaded. An accepted press clears the
 * shared back flag before it waits for the tap. Once one input is accepted, the other is refused
 * until the flag is set again.
 */
using System;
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

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// 保護者画面 -> パビリオン選択画面へ遷移するボタン
  /// </summary>
  public class ButtonPavilion : UIBehaviour, IButtonView
  {
    /// <summary>ボタン操作の間隔</summary>
    private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

    protected override void Start()
    {
      base.Start();

      this.RegisterEventActivationHandler();

      this.StartObservingPointerDown();
    }

    /// <summary>
    /// ボタン操作の監視を開始する
    /// </summary>
    void StartObservingPointerDown()
    {
      // ThrottleFirst sits before the filters, so even a refused press opens the one-second
      // window: a press at 0 s while the flag is off blocks an otherwise allowed press at 0.8 s.
      this.OnPointerDownAsObservable()
          .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
          .Where(_ => this.GetPresenter().ButtonBackToPavilionEnabled)
          .Where(_ => !this.GetPresenter().IsLoadedTitleAdvertiseScene())
          .Where(_ => !this.GetPresenter().IsLoadedTitleParentScene())
          .Do(_ => this.GetPresenter().ButtonBackToPavilionEnabled = false)
          .SelectMany(_ => this.TapAsObservable().Take(1))
          .Subscribe(_ =>
          {
            // 「パビリオン選択へ戻るボタンタップ」を送信
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");

            this.GetPresenter().OnTapButtonPavilion();
          })
          .AddTo(this);

      // Unity reports the Android back key as Escape, which the "back_android" label records.
      this.OnKeyDownAsObservable(KeyCode.Escape)
          .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
          .Where(_ => this.GetPresenter().ButtonBackToPavilionEnabled)
          .Where(_ => !this.GetPresenter().IsLoadedTitleAdvertiseScene())
          .Where(_ => !this.GetPresenter().IsLoadedTitleParentScene())
          .Do(_ => this.GetPresenter().ButtonBackToPavilionEnabled = false)
          .SelectMany(_ => this.TapAsObservable().Take(1))
          .Subscribe(_ =>
          {
            // 「パビリオン選択へ戻るボタンタップ」を送信
            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");

            this.GetPresenter().OnTapButtonPavilion();
          })
          .AddTo(this);
    }
  }
}
