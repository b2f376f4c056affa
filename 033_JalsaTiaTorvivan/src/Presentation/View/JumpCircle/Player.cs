/*
 * Runs the character's cycle of run, jump, land and miss by passing events between the presenter
 * and the Animator. Entering play, or finishing a land process, starts an approach run. When the
 * ApproachRun clip ends, the presenter jumps. Each jump reopens the next-jump choice, fires the
 * trigger for the current jump type and tweens the character up or down. When another clip ends,
 * the character lands. A safe tile scores and loops back to the next run. An obstacle plays Miss
 * and leads to the result.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using UnityModule.AnimationEventDispatcher;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    [RequireComponent(typeof(Animator), typeof(GeneralDispatcher))]
    public class Player : MonoBehaviour, IView
    {
        /// <summary>
        /// Every jump type the presenter can report needs an entry here, because the lookup below
        /// throws KeyNotFoundException for a missing key.
        /// </summary>
        static readonly Dictionary<JumpType, string> ANIMATION_TRIGGER_MAP = new Dictionary<JumpType, string>
        {
            { JumpType.Default, "Jump"    },
            { JumpType.Up,      "Jump_Up" },
            { JumpType.Down,    "Jump_Down" },
            { JumpType.Skip,    "BigJump" }
        };

        /// <summary>
        /// Up raises the anchored y by 300 over 0.5 seconds and Down lowers it by 300. Other jump
        /// types tween over zero distance.
        /// </summary>
        const float MOVE_SECONDS = 0.5f;
        const float MOVE_AMOUNT = 300f;
        [SerializeField]
        RectTransform characterRectTransform;
        RectTransform CharacterRectTransform { get { return characterRectTransform; } }

        void Start()
        {

            // Play start and the end of a landing are merged into one stream, so both restart the
            // run, but only while the presenter still reports playing.
            this.GetPresenter()
                .OnChangeGameStatePlayObservable()
                .Select(_ => Unit.Default)
                .Merge(this.GetPresenter().OnFinishLandProcessAsObservable())
                .Select(_ => this.GetPresenter())
                .Where(presenter => presenter.IsPlayeing())
                .TakeUntilDisable(this)
                .Subscribe((presenter) =>
                {
                    presenter.ApproachRun();
                });

            this.GetPresenter()
                .OnApproachRunAsObservable()
                .TakeUntilDisable(this)
                .Subscribe(_ =>
                {
                    GetComponent<Animator>().SetTrigger("ApproachRun");
                });

            GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable()
                                             .Where(animationEvent => animationEvent.animatorClipInfo.clip.name == "ApproachRun")
                                             .Select(_ => this.GetPresenter())
                                             .TakeUntilDisable(this)
                                             .Subscribe((presenter) => presenter.Jump());


            // Reopening the next-jump choice on every jump lets the gesture input choose the
            // following jump while this one is in the air.
            this.GetPresenter()
                .OnJumpAsObservable()
                .Select(_ => this.GetPresenter())
                .Where(presenter => presenter.IsPlayeing())
                .TakeUntilDisable(this)
                .Subscribe((presenter) => presenter.EnableCanSetNextJumpType());

            this.GetPresenter()
                .OnJumpAsObservable()
                .Select(_ => this.GetPresenter().GetCurrentJump())
                .Select(jumpType => ANIMATION_TRIGGER_MAP[jumpType])
                .TakeUntilDisable(this)
                .Subscribe((trigger) =>
                {
                    GetComponent<Animator>().SetTrigger(trigger);
                });

            // The tween starts from the position at the moment of emission. From y 0, Up ends at
            // 300, a following Down returns to 0, and Skip stays at 0.
            this.GetPresenter()
                .OnJumpAsObservable()
                .Select(_ => this.GetPresenter().GetCurrentJump())
                .Select(GetMoveAmountByJumpType)
                .TakeUntilDisable(this)
                .Subscribe((moveAmount) =>
                {
                    var startPosition = CharacterRectTransform.anchoredPosition;
                    ObservableTween.Tween(startPosition,
                                     new Vector2(startPosition.x, startPosition.y + moveAmount),
                                     MOVE_SECONDS, ObservableTween.EaseType.OutCubic).Subscribe((tweenPosition) =>
                                     {
                                         CharacterRectTransform.anchoredPosition = tweenPosition;
                                     });
               });


            // Share lets both filters below use a single subscription to the dispatcher's clip-end
            // events.
            var animationName = GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable()
                                                                 .Select(animationEvent => animationEvent.animatorClipInfo.clip.name)
                                                                 .Share();

            // Any ended clip except Miss or ApproachRun counts as a landing, so each jump
            // animation calls Land when it finishes.
            animationName.Where(animation => animation != "Miss" && animation != "ApproachRun" )
                         .Select(_ => this.GetPresenter())
                         .TakeUntilDisable(this)
                         .Subscribe((presenter) => presenter.Land());


            // First means only the first Miss counts, and Result is called 500 ms after that clip
            // ends.
            animationName.Where(animation => animation == "Miss")
                         .First()
                         .Select(_ => this.GetPresenter())
                         .Delay(System.TimeSpan.FromMilliseconds(500))
                         .TakeUntilDisable(this)
                         .Subscribe((presenter) => presenter.Result());


            var landEventSubject = this.GetPresenter()
                                   .OnLandAsObservable()
                                   .Select(_ => this.GetPresenter())
                                   .Share();

            landEventSubject.Where(presenter => !presenter.IsObstacleOfCurrentTile())
                            .TakeUntilDisable(this)
                            .Subscribe((presenter) =>
                            {
                                presenter.IncreaseScore(presenter.GetCurrentJump());
                                presenter.FinishLandProcess();
                            });

            // Only the first landing on an obstacle plays Miss. FinishLandProcess is not called
            // here, so no new run starts.
            landEventSubject.Where(presenter => presenter.IsObstacleOfCurrentTile())
                            .First()
                            .TakeUntilDisable(this)
                            .Subscribe((presenter) =>
                            {
                                //ミス演出
                                GetComponent<Animator>().SetTrigger("Miss");
                            });
        }

        float GetMoveAmountByJumpType(JumpType jumpType)
        {
            //高さ二種類しかないしわざわざマップに作ろうと思ったら
            //上をプラス、下をマイナスであることを意味する上に、気をつけないとキャラクターの設定を間違える可能性があるので記述しました。
            return jumpType == JumpType.Up ? MOVE_AMOUNT :
                   jumpType == JumpType.Down ? -MOVE_AMOUNT : 0;
        }
    }
}
