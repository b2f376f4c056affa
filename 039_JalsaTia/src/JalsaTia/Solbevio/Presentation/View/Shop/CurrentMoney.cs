/*
 * Keeps a label showing the current player's money. It refreshes whenever the inventory presenter
 * reports a money change and, after the lazy event hook starts, on each current-turn emission.
 * Both paths re-read Money from the current player.
 */
using System;
using TMPro;
using UnityEngine;
using UniRx;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class CurrentMoney : MonoBehaviour, IView
    {
        private TextMeshProUGUI Text { get; set; }

        private void Start()
        {
            Text = GetComponent<TextMeshProUGUI>();

            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => 
                {
                    this.OnStart();
                })
                .AddTo(this);
            this.GetPresenter<IPlayerInventoryPresenter>().PlayerMoneyChangedAsObservable
                .Subscribe(changedMoney => 
                {
                    // Discards changedMoney and reads the current player instead, so both refresh
                    // paths produce the same text.
                    Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();
                });
        }

        private void OnStart()
        {
            // Refreshes on every turn emission, so the label follows whichever player is current
            // after the turn changes.
            this.GetPresenter<IRoundTurnPresenter>().CurrentTurnAsObservable()
                .Subscribe(_ => 
                {
                    Text.text = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money.ToString();
                })
                .AddTo(this);
        }
    }
}
