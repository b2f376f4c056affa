/*
 * Title-screen play button that reacts to only one press, taken while the start flag is on, and
 * then hands the tap to the presenter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// タイトル画面のあそぶボタン押下時に呼出されるクラス
  /// </summary>
  public class ButtonPlay : UIBehaviour, IButtonView
  {
    protected override void Start()
    {
      base.Start();

      this.RegisterEventActivationHandler();

      // 登場演出中は無効
      this.Wait();

      this.StartObservingPointerDown();
    }

    /// <summary>
    /// ボタン操作の監視を開始する
    /// </summary>
    void StartObservingPointerDown()
    {
      // Where comes before Take(1), so presses made while the flag is off are dropped without
      // using up the single allowed press; the back flag is cleared as soon as a press is taken.
      this.OnPointerDownAsObservable()
          .Where(_ => this.GetPresenter().ButtonStartEnabled)
          .Take(1)
          .Do(_ => this.GetPresenter().ButtonBackToPavilionEnabled = false)
          .SelectMany(_ => this.TapAsObservable().Take(1 /* メニュー遷移ボタンタップは１回のみ */))
          .Subscribe(_ =>
          {
            this.GetPresenter().OnTapButtonPlay();
          })
          .AddTo(this);
    }
  }
}
