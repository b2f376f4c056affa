/*
 * Moves one stage tilemap to the left in response to presenter events. After an approach-run
 * signal and a short delay, it slides a fixed small distance. On each move-stage event it either
 * tweens further left or destroys itself once it has passed the left threshold. The jump distance
 * subtracts the approach-run offset, so an approach plus a jump adds up to a whole number of
 * tiles.
 */
using System;
using UnityEngine;
using UniRx;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    public class Stage : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        private const float APPROACH_RUN_WAIT_SECONDS = 0.2F;
        private const float APPROACH_RUN_SECONDS = 0.3F;

        private const float JUMP_SECONDS = 0.45F;
        private const float TILE_SIZE = 4.5F;

        /// <summary>
        /// A stage at or beyond this x (ten tiles of 4.5 to the left) is destroyed on the next move
        /// event instead of being moved.
        /// </summary>
        private const float DESTROY_THLESHOLD_X = -45F;

        private void Start()
        {
            this.GetPresenter().OnApproachRunAsObservable()
                .Delay(TimeSpan.FromSeconds(APPROACH_RUN_WAIT_SECONDS))
                .Subscribe(_ => this.ApproachRun())
                .AddTo(this);

            // Share lets both filters below run off a single upstream subscription. Their
            // conditions are complementary, so each event either moves or destroys the stage,
            // never both.
            var observableJump = this.GetPresenter().OnMoveStageAsObservable().Share();

            observableJump
                .Where(_ => transform.localPosition.x > DESTROY_THLESHOLD_X)
                .Subscribe(Jump)
                .AddTo(this);

            observableJump
                .Where(_ => transform.localPosition.x <= DESTROY_THLESHOLD_X)
                .Subscribe(_ => Destroy(gameObject))
                .AddTo(this);
        }

        private void ApproachRun()
        {
            Vector2 currentPosition = transform.localPosition;
            var approachRunMovedPosition = new Vector2(currentPosition.x + GetApproachRunMoveAmount(), currentPosition.y);

            // Each interpolated Vector2 is written to localPosition, and the implicit conversion
            // to Vector3 sets z to 0.
            ObservableTween.Tween(currentPosition, approachRunMovedPosition, APPROACH_RUN_SECONDS)
                .Subscribe(tweenPosition => transform.localPosition = tweenPosition)
                .AddTo(this);
        }

        private void Jump(JumpType jumpType)
        {
            Vector2 currentPosition = transform.localPosition;
            var moveAmount = GetJumpMoveAmount(jumpType);
            var movedPosition = new Vector2(currentPosition.x + moveAmount, currentPosition.y);

            ObservableTween.Tween(currentPosition, movedPosition, JUMP_SECONDS)
                .Subscribe(tweenPosition => transform.localPosition = tweenPosition)
                .AddTo(this);
        }

        private float GetApproachRunMoveAmount()
        {
            return -1.8000001F;
        }

        private float GetJumpMoveAmount(JumpType jumpType)
        {
            // Skip gives 4.5 * 2 * -1 = -9 and any other type gives -4.5. Subtracting the approach
            // offset of -1.8000001 yields about -7.2 or -2.7, so -1.8 plus -2.7 lands exactly one
            // tile (-4.5) further left.
            var moveAmount = TILE_SIZE * ((jumpType == JumpType.Skip) ? 2 : 1) * (-1);
            return moveAmount - GetApproachRunMoveAmount();
        }
    }
}
