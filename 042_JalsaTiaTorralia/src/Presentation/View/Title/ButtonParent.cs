/*
 * Title-screen button that calls the presenter's parent-tap handler, as often as it is pressed
 * while the start flag is on.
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

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// 保護者画面へ遷移するボタン
  /// </summary>
  public class ButtonParent : UIBehaviour, IButtonView
  {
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
      // The press is gated by ButtonStartEnabled rather than by a flag of its own, and the
      // back-to-pavilion flag is cleared at press time, before any tap completes, so the back
      // button is blocked even if this press is abandoned.
      this.OnPointerDownAsObservable()
          .Where(_ => this.GetPresenter().ButtonStartEnabled)
          .Do(_ => this.GetPresenter().ButtonBackToPavilionEnabled = false)
          .SelectMany(_ => this.TapAsObservable().Take(1))
          .Subscribe(_ =>
          {
            this.GetPresenter().OnTapButtonParent();
          })
          .AddTo(this);
    }
  }
}
