/*
 * Moves one player's piece along the linear board. After the started event, the piece takes its
 * sprite from the player's character and snaps to the player's current square. Each later position
 * change made in the Dice turn state is then animated square by square by StepToTarget, which
 * counts down the dice value on the number images and reports progress to the map presenter. Dice
 * values and the Back timeline's start and stop are handled only while this piece's PlayOrder is
 * the current turn. The collider is off while the piece is moving.
 */
using System;
using System.Collections;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Common.Extentions;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.Presenter;
using TimelineName = JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    [RequireComponent(typeof(Collider2D))]
    public class Pin : MonoBehaviour, IView
    {
        [SerializeField]
        Animator animator;

        [SerializeField]
        SpriteRenderer pinSpriteRenderer;

        [SerializeField]
        Image preNumber;

        [SerializeField]
        Image postNumber;

        /// <summary>
        /// Indexed directly by the remaining dice value, so it needs an entry for every value from
        /// 0 up to the largest roll.
        /// </summary>
        [SerializeField]
        Sprite[] numbers;

        /// <summary>
        /// プレイ順
        /// </summary>
        public int PlayOrder;

        public BoardMap BoardMap;

        private const string AnimatorTriggerPinStart = "PinStart";
        private const string AnimatorTriggerPinStep = "PinStep";
        private const string AnimatorTriggerPinStop = "PinStop";
        private const string AnimatorTriggerGoal = "Goal";

        /// <summary>
        /// World-space offset that stands the piece 1.4 units above a tile's position; both
        /// SetPosition and StepToTarget add it.
        /// </summary>
        private const float AdjustYPos = 1.4f;

        /// <summary>
        /// Static, so one counter is shared by every Pin, and each time a pin's turn starts it
        /// takes the next value.
        /// </summary>
        static int SortingOrder = 0;

        Animator Animator
        {
            get { return animator; }
        }

        SpriteRenderer PinSpriteRenderer
        {
            get { return pinSpriteRenderer; }
        }

        Image PreNumber
        {
            get { return preNumber; }
        }

        Image PostNumber
        {
            get { return postNumber; }
        }

        public Sprite[] Numbers
        {
            get { return numbers; }
        }

        Collider2D Collider { get; set; }

        /// <summary>
        /// Linear square index the piece stands on; StepToTarget walks from the square after it.
        /// </summary>
        int CurrentPosition { get; set; }

        /// <summary>
        /// Steps still left in this turn, set from the dice roll and decreased once per finished
        /// step tween.
        /// </summary>
        int RemainDiceValue { get; set; }

        void Start()
        {

            this.Collider = GetComponent<Collider2D>();

            // Initial draw order from play order: PlayOrder 0 gets 3 and PlayOrder 1 gets 2, so
            // earlier players start on top.
            this.PinSpriteRenderer.sortingOrder = 3 - this.PlayOrder;

            // lazy event hook
            {
                this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => this.OnStarted())
                .AddTo(this);
            }

            // ダイス
            {
                // Every Pin subscribes to the same dice stream, and the filter keeps the value
                // only in the pin whose PlayOrder is the current turn.
                this.GetPresenter<IPlayerDiceRollReceivePresenter>().DiceValueAsObservable
                    .Where(_ => this.PlayOrder == ViewExtention.GetPresenter(this).CurrentTurn)
                    .Subscribe(diceValue => this.RemainDiceValue = diceValue)
                    .AddTo(this);
            }

            // プレイヤー後退
            {
                // When the Back timeline stops during this player's turn, the collider comes back
                // and the presenter is told the square's event is finished.
                ViewExtention.GetPresenter(this).GetPlayableDirector<TimelineName.Map, TimelineEntity.Map>(TimelineName.Map.Back)
                    .OnBehaviourStopAsObservable()
                    .Where(_ => ViewExtention.GetPresenter(this).CurrentTurn == this.PlayOrder)
                    .Subscribe(_ =>
                    {
                        this.Collider.enabled = true;
                        ViewExtention.GetPresenter(this).FinishMasuEvent();
                    })
                    .AddTo(this);
            }

            {
                /// プレイヤー後退開始時
                ViewExtention.GetPresenter(this).GetPlayableDirector<TimelineName.Map, TimelineEntity.Map>(TimelineName.Map.Back)
                    .OnBehaviourPlayAsObservable()
                    .Where(_ => ViewExtention.GetPresenter(this).CurrentTurn == this.PlayOrder)
                    .Subscribe(_ =>
                    {
                        // At the start of the Back timeline, the piece jumps straight to the
                        // current player's position with no step animation and keeps its collider
                        // off until the timeline stops.
                        this.Collider.enabled = false;
                        this.SetPosition(this.GetPresenter<IPlayerLinearMapPresenter>().GetCurrentPlayerMapPosition());
                    })
                    .AddTo(this);
            }
        }

        /// <summary>
        /// Called from the started event subscribed in Start. The position stream is read twice:
        /// First() places the piece without animation, and Skip(1) drops that same first value, so
        /// only later changes made in the Dice turn state call Move.
        /// </summary>
        void OnStarted()
        {
            // プレイヤーのキャラクター設定
            this.GetPresenter<IPlayerCharacterPresenter>().GetCharacterModelAsObservable(this.PlayOrder)
                .Subscribe(character =>
                {
                    // Each character emitted for this PlayOrder replaces the piece sprite.
                    this.PinSpriteRenderer.sprite = character.PinSprite;
                });

            // 現在位置に配置
            this.GetPresenter<IPlayerLinearMapPresenter>()
                .GetMapPositionByPlayOrderAsObservable(this.PlayOrder)
                .First()
                .Subscribe(currentPos => this.SetPosition(currentPos))
                .AddTo(this);

            // プレイヤーが移動を始めた時に移動をアニメーションさせる
            this.GetPresenter<IPlayerLinearMapPresenter>()
                .GetMapPositionByPlayOrderAsObservable(this.PlayOrder)
                .Skip(1)
                .Where(_ => this.GetPresenter<IPlayerTurnStatePresenter>().TurnStateUseCase.TurnState == TurnState.Dice)
                .Subscribe(linearPosition => this.Move(linearPosition))
                .AddTo(this);

            // ユーザーのターンが回ってくるたびにSortingOrderを一つ上げる
            {
                // Pre-increment, so the first turn start across all pins gives 1, the next gives
                // 2, and so on, and the pin whose turn began last gets the highest order.
                this.GetPresenter<IRoundTurnPresenter>().CurrentTurnAsObservable()
                    .Where(order => order == PlayOrder)
                    .Subscribe(_ => this.PinSpriteRenderer.sortingOrder = ++SortingOrder)
                    .AddTo(this);
            }
        }

        /// <summary>
        /// Turns the collider off before the step coroutine starts; StepToTarget turns it back on
        /// after the last step.
        /// </summary>
        void Move(int linearPosition)
        {
            this.Collider.enabled = false;
            StartCoroutine(this.StepToTarget(linearPosition));
        }

        IEnumerator StepToTarget(int linearPosition)
        {
            // Half-second pause before the countdown number appears and the start animation is
            // triggered.
            yield return new WaitForSeconds(0.5f);

            // For example, a roll of 3 shows Numbers[3] before the first step.
            this.PreNumber.sprite = this.Numbers[this.RemainDiceValue];
            this.PreNumber.SetNativeSize();
            this.Animator.SetTrigger(AnimatorTriggerPinStart);
            yield return new WaitForSeconds(.5f);
            const float moveSpan = .4f;
            const float waitSpan = 0.6f;
            // Steps one square at a time from the square after CurrentPosition up to
            // linearPosition inclusive: from 4 to 7 that is squares 5, 6 and 7. If linearPosition
            // is not greater than CurrentPosition, no step runs.
            for (int currentLinearPosition = this.CurrentPosition + 1; currentLinearPosition <= linearPosition; currentLinearPosition++)
            {
                this.PreNumber.sprite = this.Numbers[this.RemainDiceValue];
                // The next number is clamped at 0. With 3 left, the images show 3 then 2; with 0
                // left, both show Numbers[0].
                this.PostNumber.sprite = this.Numbers[this.RemainDiceValue - 1 < 0 ? 0 : this.RemainDiceValue - 1];
                this.PreNumber.SetNativeSize();
                this.PostNumber.SetNativeSize();
                this.Animator.SetTrigger(AnimatorTriggerPinStep);
                var transformPosition = this.BoardMap.GetTile(currentLinearPosition).MapPosition;
                // Keeps the piece's own z so its depth does not change while it moves.
                var targetPosition = new Vector3(transformPosition.x, transformPosition.y + AdjustYPos, this.transform.position.z);
                ObservableTween
                    .Tween(this.transform.position, targetPosition, moveSpan, ObservableTween.EaseType.InOutQuadratic)
                    .Subscribe(pos =>
                    {
                        // Each tweened position is reported to the presenter before the transform
                        // is moved.
                        ViewExtention.GetPresenter(this).OnPinMove(pos);
                        this.transform.position = pos;
                    }, e => { }, () =>
                    {
                        // When the tween completes, the square index is reported and one step is
                        // taken off RemainDiceValue, which the next iteration then shows.
                        ViewExtention.GetPresenter(this).OnPinLinearPosMove(currentLinearPosition);
                        RemainDiceValue--;
                    })
                    .AddTo(this);
                // waitSpan (0.6s) is longer than moveSpan (0.4s), so each tween normally completes
                // and runs its callback before the loop variable advances and the next step reads
                // RemainDiceValue.
                yield return new WaitForSeconds(waitSpan);
            }

            // Set to the target only after all steps, so the loop start above uses the old square.
            this.CurrentPosition = linearPosition;
            this.Collider.enabled = true;

            // Goal check for the player at this PlayOrder: a finished player plays the Goal
            // animation with a 3-second wait, any other plays PinStop with a 1-second wait.
            var finished = ViewExtention.GetPresenter(this).IsFinished(ViewExtention.GetPresenter(this).GetPlayerId(this.PlayOrder));
            if (finished)
            {
                this.Animator.SetTrigger(AnimatorTriggerGoal);
                yield return new WaitForSeconds(3f);
            }
            else
            {
                this.Animator.SetTrigger(AnimatorTriggerPinStop);
                yield return new WaitForSeconds(1f);
            }

            // The presenter hears that the move is complete only after the closing animation's
            // wait.
            ViewExtention.GetPresenter(this).OnPinMoveComplete();
            yield return null;
        }

        void SetPosition(int linearPosition)
        {
            // Snaps without animation, using the same 1.4 offset as the steps, and updates
            // CurrentPosition so the next move starts from here.
            var tilePos = this.BoardMap.GetTile(linearPosition).MapPosition;
            this.transform.position = new Vector3(tilePos.x, tilePos.y + AdjustYPos, this.transform.position.z);
            this.CurrentPosition = linearPosition;
        }
    }
}
