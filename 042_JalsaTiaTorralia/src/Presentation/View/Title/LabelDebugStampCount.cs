/*
 * Debug-only label that shows the presenter's current stamp count as text and updates on every
 * change; non-debug builds destroy its object instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// タイトル画面でデバッグ目的でスタンプの枚数を表示する
  /// </summary>
  public class LabelDebugStampCount : UIBehaviour, IView
  {
    protected override void Start()
    {
      base.Start();

      this.Initialize();
    }

    #region Initialize / 初期化

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Initialize()
    {
      // Editor上の開発環境でビルドされている場合にのみ有効にする
      if (Debug.isDebugBuild)
      {
        // Only Editor and development builds subscribe; release builds never reach the presenter
        // here.
        this.Activate();
      }
      else
      {
        UnityEngine.Object.Destroy(this.gameObject);
      }
    }

    /// <summary>
    /// 有効化する
    /// </summary>
    private void Activate()
    {
      // Each emitted count replaces the text, so 5 becomes "5"; the subscription ends when this
      // component is destroyed.
      this.GetPresenter().OnStampCountChangeAsObservable()
        .Subscribe((int count) =>
        {
          this.GetComponent<Text>().text = count.ToString();
        })
        .AddTo(this);
    }

    #endregion
  }
}
