/*
 * Shows the current player's money as text. It is refreshed on every money-change event and, after
 * the lazy event hook starts, on every turn change, always reading the current player rather than
 * any value the event carries.
 */
namespace JalsaTia.Solbevio.Presentation.View.Map
{
  using CAFU.Core.Presentation.View;
  using CAFU.Core.Presentation.Presenter;
  using CAFU.TurnBasedStrategy.Presentation.Presenter;
  using TMPro;
  using UnityEngine;
  using UniRx;
  using CAFU.LazyEventHook.Presentation.Presenter;
  using JalsaTia.Solbevio.Presentation.Presenter;
  using Domain.Model;
  using Presentation.Presenter.Map;

  /// <summary>
  /// View
  /// </summary>
  [RequireComponent(typeof(TextMeshProUGUI))]
  public class CurrentMoney : MonoBehaviour, IView
  {
    TextMeshProUGUI Text { get; set; }

    void Start()
    {
      Text = GetComponent<TextMeshProUGUI>();

      this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable.Subscribe(_ =>
        {
          OnStarted();
        })
        .AddTo(this);

      // Unlike the turn subscription, this one is made in Start, so money changes update the text
      // even before OnStarted runs.
      this.GetPresenter<IPlayerInventoryPresenter>().PlayerMoneyChangedAsObservable.Subscribe(_ =>
        {
          Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();
        })
        .AddTo(this);
    }

    void OnStarted()
    {
      // Each turn change redraws the new current player's money.
      this.GetPresenter<IRoundTurnPresenter>().CurrentTurnAsObservable().Subscribe(_ =>
        {
          Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();
        })
        .AddTo(this);
    }
  }
}
