/*
 * Shows a CPU tag for one player slot: once the map presenter starts, the image's object is active
 * only if the player at PlayerOrder is CPU-controlled.
 */
namespace JalsaTia.Solbevio.Presentation.View.Map
{

  using CAFU.Core.Presentation.View;
  using CAFU.Core.Presentation.Presenter;
  using JalsaTia.Solbevio.Presentation.Presenter;
  using JalsaTia.Solbevio.Presentation.Presenter.Map;
  using UnityEngine.UI;
  using UnityEngine;
  using UnityEngine.EventSystems;
  using UniRx;
  using UniRx.Triggers;
  using System;
  using Domain.Model;

  /// <summary>
  /// View
  /// </summary>
  [RequireComponent(typeof(Image))]
  public class ComTag : MonoBehaviour, IView
  {
    /// <summary>
    /// Player slot this tag belongs to, passed to GetPlayer.
    /// </summary>
    public int PlayerOrder;

    /// <summary>
    /// Startメソッド
    /// </summary>
    void Start()
    {
      this.GetPresenter<MapPresenter>().StartedAsObservable.Subscribe(_ =>
        {
          OnStarted();
        })
        .AddTo(this);
    }

    /// <summary>
    /// 開始時処理
    /// </summary>
    void OnStarted()
    {
      // This is set once at start, so a later change in CPU state is not reflected.
      GetComponent<Image>().gameObject.SetActive(this.GetPresenter<IPlayerPresenter>().GetPlayer(PlayerOrder).IsCPU);
    }
  }
}
