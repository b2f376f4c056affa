/*
 * Debug-only title-screen button that passes its serialized step to the presenter's debug stamp
 * count update on each tap; in non-debug builds it destroys its own object instead.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// タイトル画面でデバッグ目的でスタンプの枚数を増減させるボタン
  /// </summary>
  public class ButtonDebugStampCount : UIBehaviour, IButtonView
  {
    /// <summary>増減させる数値</summary>
    [SerializeField]
    private int step = default;

    /// <summary>増減させる数値</summary>
    private int Step => step;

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
        // Debug.isDebugBuild is true in the Editor and in development builds, so only those builds
        // get the observer.
        this.StartObservingOnPointerDown();
      }
      else
      {
        // Release builds remove the whole GameObject, so the button is neither drawn nor reacts.
        UnityEngine.Object.Destroy(this.gameObject);
      }
    }

    #endregion

    #region StartObserving / 監視開始

    /// <summary>
    /// クリックの監視を開始する
    /// </summary>
    void StartObservingOnPointerDown()
    {
      // Each pointer-down starts its own one-tap wait, so unlike the one-shot buttons this one
      // works on every press.
      this.OnPointerDownAsObservable()
          .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
          .Subscribe(_ =>
          {
            // デバッグ目的でスタンプの枚数を増減させる
            this.GetPresenter().DebugUpdateStampCount(this.Step);
          }).AddTo(this);
    }

    #endregion
  }
}
