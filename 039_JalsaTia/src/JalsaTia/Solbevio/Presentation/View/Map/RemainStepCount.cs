/*
 * Keeps a two-digit text showing how many squares remain. It refreshes for the new player on each
 * turn change and for the current player after a move back. After each step of a piece, it shows
 * the total square count minus the square reached.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using JalsaTia.Solbevio.Common.Extentions;
using JalsaTia.Solbevio.Presentation.Presenter;
using TMPro;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class RemainStepCount : MonoBehaviour, IView
    {
        void Start()
        {
            var text = GetComponent<TextMeshProUGUI>();
            this.GetPresenter<IRoundTurnPresenter>().CurrentTurnAsObservable()
                .Subscribe(playOrder => { 
                    // D2 pads to two digits, so 7 shows as 07, while larger values keep all their
                    // digits.
                    text.text = ViewExtention.GetPresenter(this).GetRemainStepCount(this.GetPresenter<IPlayerPresenter>().GetPlayerId(playOrder)).ToString("D2"); 
                })
                .AddTo(this);

            ViewExtention.GetPresenter(this).PlayerBackAsObservable.Subscribe(_ =>
                        text.text = ViewExtention.GetPresenter(this).GetRemainStepCount(this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Id).ToString("D2"))
                .AddTo(this);

            ViewExtention.GetPresenter(this).PinLinearPosMoveAsObservable.Subscribe(currentLinearPos =>
            {
                // For example, 30 squares in total and a piece at index 25 shows 05.
                text.text = (ViewExtention.GetPresenter(this).TotalMasuCount - currentLinearPos).ToString("D2");
            }).AddTo(this);

        }
    }
}
