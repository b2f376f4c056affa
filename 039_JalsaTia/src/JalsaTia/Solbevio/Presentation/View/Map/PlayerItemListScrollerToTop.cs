/*
 * Scrolls the item list on this RectTransform back to the top whenever the current turn changes.
 * It does this by zeroing the anchored y position and keeping x.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    /// <summary>
    /// ターン開始時にプレイヤーのアイテム一覧上端まで戻す
    /// </summary>
    public class PlayerItemListScrollerToTop : MonoBehaviour, IView
    {
        void Start()
        {
            // Starts at 0, so an initial turn value of 0 is filtered out and does not reset the
            // list, and a repeated turn value is ignored too.
            var prevTurn = 0;
            var rectTrans = GetComponent<RectTransform>();
            this.GetPresenter<IRoundTurnPresenter>().CurrentTurnAsObservable()
                .Where(currentTurn => currentTurn != prevTurn)
                .Subscribe(currentTurn =>
                {
                    rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, 0);
                    prevTurn = currentTurn;
                })
                .AddTo(this);
        }
    }
}
