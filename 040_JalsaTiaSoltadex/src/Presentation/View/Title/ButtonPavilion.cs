/*
 * Title button that sends the player to the theme-park scene, either by touch or by the Escape
 * key. Each use is logged to analytics under the current scene name with the label "back" or
 * "back_android".
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Soltadex.Presentation.Presenter;
using UniRx.Triggers;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Title
{
  public class ButtonPavilion : UIBehaviour, IButtonView
  {
    /// <summary>
    /// Both input paths accept input only while the image alpha is exactly 1. They drop repeats for
    /// 1000 ms after an accepted one, then wait for one tap before loading. The Escape path also
    /// requires presenter.EnableEscapeKey() to return true.
    /// </summary>
    protected override void Start()
    {
      base.Start();

      // The presenter is fetched once here and shared by both subscriptions.
      var presenter = this.GetPresenter<TitlePresenter>();

      /// <summary>
      /// Inspector上でAdvertiseEventActivationHandlerを設定し、自身を登録する
      /// Start()のなるべく早いタイミングで有効化しないと、OnPointerDownAsObservableが正しく動かない
      /// </summary>
      this.RegisterEventActivationHandler(true);

      // ボタン押下
      this.OnPointerDownAsObservable()
        .Where(_ => GetComponent<Image>().color.a == 1)
        .ThrottleFirst(TimeSpan.FromMilliseconds(1000))
        .SelectMany(__ => this.TapAsObservable().Take(1))
        .Subscribe(__ =>
        {
          // テーマーパークへ遷移
          presenter.LoadJalsaTiaScene();

          // 解析
          FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(
            this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back");
        })
        .AddTo(this);

      // Backキー押下
      this.OnKeyDownAsObservable(KeyCode.Escape)
        .Where(_ => GetComponent<Image>().color.a == 1)
        .Where(_ => presenter.EnableEscapeKey())
        .ThrottleFirst(TimeSpan.FromMilliseconds(1000))
        .SelectMany(_ => this.TapAsObservable().Take(1))
        .Subscribe(_ =>
        {
          // テーマーパークへ遷移
          presenter.LoadJalsaTiaScene();

          // 解析
          FirebaseAnalytics<Util.FirebaseAnalytics>.Instance.LogEventTap(
            this.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back_android");
        })
        .AddTo(this);
    }
  }
}
