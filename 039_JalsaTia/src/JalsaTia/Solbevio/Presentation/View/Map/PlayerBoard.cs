/*
 * Drives one player's panel on the map screen. After the map presenter's started event, it darkens
 * the panel with Blackout whenever another player has the turn and refreshes the correct mark from
 * the item presenter on every turn state change. It also shows the goal mark with its animation
 * when this player finishes. The CPU and goal marks are set once from the player's stored state
 * when the panel starts.
 */
using System;
using UniRx;
using UnityEngine;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Common.Extentions;
using JalsaTia.Solbevio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using MapPresenter = JalsaTia.Solbevio.Presentation.Presenter.Map.MapPresenter;
using UnityEngine.UI;
using CAFU.TurnBasedStrategy.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    /// <summary>
    /// 各プレイヤーのボード
    /// </summary>
    public class PlayerBoard : MonoBehaviour, IView
    {
        [SerializeField]
        Image com;

        [SerializeField]
        Image correct;

        [SerializeField]
        Image goal;

        /// <summary>
        /// プレイ順
        /// </summary>
        public int PlayOrder;

        /// <summary>
        /// ボード全体を隠す黒い画面
        /// </summary>
        public Image Blackout = null;

        Image Com
        {
            get { return com; }
        }

        Image Correct
        {
            get { return correct; }
        }

        Image Goal
        {
            get { return goal; }
        }


        #region Private Properties
        /// <summary>
        /// Taken from this GameObject in Start and used only for the Goal trigger.
        /// </summary>
        Animator Animator { get; set; }

        #endregion

        void Start()
        {
            // The goal mark starts hidden and is shown again in OnStarted if the player has
            // already finished.
            this.Animator = this.GetComponent<Animator>();
            this.Goal.gameObject.SetActive(false);

            // lazy event hook
            {
                //ユーザの動きをセットアップしてから各ユーザを表示
                this.GetPresenter<MapPresenter>().StartedAsObservable
                    .Subscribe(_ => this.OnStarted())
                    .AddTo(this);
            }
        }

        private void OnStarted()
        {
            // 黒幕の投映制御
            {
                // Each turn value becomes true only when it equals this board's PlayOrder, so the
                // board is uncovered only on its own turn. Blackout must be assigned, since it
                // defaults to null and ChangeBoard writes to it.
                this.GetPresenter<IRoundTurnPresenter>()
                .CurrentTurnAsObservable()
                .Select(turn => turn == this.PlayOrder)
                    .Subscribe(this.ChangeBoard)
                    .AddTo(this);
            }

            // アイテム獲得の表示更新
            {
                // Any turn state change, whatever its value, re-checks whether this player has
                // offered an item.
                this.GetPresenter<IPlayerTurnStatePresenter>()
                    .TurnStateAsObservable()
                    .Subscribe(_ => this.ShowCorrect())
                    .AddTo(this);
            }


            // ゴールに来たぜ
            {
                // All three filters must pass: the state is Finished, the current order is this
                // board's, and the current player is marked finished.
                this.GetPresenter<IPlayerTurnStatePresenter>().TurnStateAsObservable()
                    .Where(state => state == TurnState.Finished)
                    .Where(_ => this.PlayOrder == this.GetPresenter<IPlayerTurnStatePresenter>().GetCurrentOrder())
                    .Where(_ => this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsFinished)
                    .Subscribe(state =>
                    {
                        this.Goal.gameObject.SetActive(true);
                        this.Animator.SetTrigger("Goal");
                    }).AddTo(this);
            }

            // 起動時にCPUか見て設定
            {
                // The CPU flag is read only here, so later changes to it are not shown.
                this.Com.gameObject.SetActive(this.GetPresenter<IPlayerPresenter>().GetPlayer(this.PlayOrder).IsCPU);
                this.Goal.gameObject.SetActive(this.GetPresenter<IPlayerPresenter>().GetPlayer(this.PlayOrder).IsFinished);

                // 起動時に表示判定を行う
                this.ShowCorrect();
            }
        }

        /// <summary>
        /// 背景変更処理
        /// </summary>
        /// <param name="isMyTurn"> 自分のターンかどうか </param>
        private void ChangeBoard(bool isMyTurn)
        {
            // 自分のターンなら黒幕消す
            this.Blackout.enabled = !isMyTurn;
        }

        /// <summary>
        /// プレイヤーの商品提示有無を見てPlayerBoard側の正解表示を制御する
        /// </summary>
        private void ShowCorrect()
        {
            // True when the player at this PlayOrder has offered an item, false otherwise.
            this.Correct.enabled = this.GetPresenter<IPlayerItemPresenter>().HasOfferedItem(this.GetPresenter<IPlayerPresenter>().GetPlayerId(this.PlayOrder));
        }
    }
}
