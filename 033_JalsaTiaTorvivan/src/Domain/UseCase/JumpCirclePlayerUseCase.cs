/*
 * Runs the player's jump logic for the jump circle. A jump type is queued with SetNextJump, which
 * turns an Up while already Up, or a Down while already Down, into Default. Jump makes the queued
 * jump current, moves the position at most one step, resets the queue to Default, and clears the
 * flag that EnableSetNextJumpType sets. Four Subjects announce approach run, jump, land and
 * landing finished. The Factory must create the model and the Subjects before any method is
 * called.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Model;
using UniRx;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class JumpCirclePlayerUseCase : IUseCase
    {
        JumpCirclePlayerModel JumpCirclePlayerModel
        {
            get;
            set;
        }

        Subject<Unit> OnApproachRun
        {
            get;
            set;
        }

        Subject<Unit> OnJump
        {
            get;
            set;
        }

        Subject<Unit> OnLand
        {
            get;
            set;
        }

        Subject<Unit> OnFinishLandProcess
        {
            get;
            set;
        }

        public JumpType GetCurrentJump()
        {
            return this.JumpCirclePlayerModel.CurrentJumpType;
        }

        public PositionType GetPosition()
        {
            return this.JumpCirclePlayerModel.PositionType;
        }

        /// <summary>
        /// ApproachRun, Land and FinishLandProcess only emit their events and change no model
        /// state.
        /// </summary>
        public void ApproachRun()
        {
            this.OnApproachRun.OnNext(Unit.Default);
        }

        public void Jump()
        {
            // Read first because SetNextJump(Default) below overwrites the queued value.
            var jumpType = this.JumpCirclePlayerModel.NextJumpType;
            SetCurrentJump(jumpType);
            // Uses the position from before this jump; for example, a queued Up from Down gives
            // Middle, and from Middle it gives Up.
            SetMovePosition(jumpType);
            SetNextJump(JumpType.Default);
            // Stays false until EnableSetNextJumpType is called again; SetNextJump does not read
            // this flag, so callers check CanSetNextJumpType themselves.
            DisableSetNextJumpType();
            // Emitted last, so subscribers read the updated current jump and position.
            this.OnJump.OnNext(Unit.Default);
        }

        public void Land()
        {
            this.OnLand.OnNext(Unit.Default);
        }

        public bool CanSetNextJumpType()
        {
            return this.JumpCirclePlayerModel.CanSetNextJumpType;
        }

        public void EnableSetNextJumpType()
        {
            this.JumpCirclePlayerModel.CanSetNextJumpType = true;
        }

        void DisableSetNextJumpType()
        {
            this.JumpCirclePlayerModel.CanSetNextJumpType = false;
        }

        public void FinishLandProcess()
        {
            this.OnFinishLandProcess.OnNext(Unit.Default);
        }

        public IObservable<Unit> OnApproachRunAsObservable()
        {
            return this.OnApproachRun.AsObservable();
        }

        public IObservable<Unit> OnJumpAsObservable()
        {
            return this.OnJump.AsObservable();
        }

        public IObservable<Unit> OnLandAsObservable()
        {
            return this.OnLand.AsObservable();
        }

        public IObservable<Unit> OnFinishLandProcessAsObservable()
        {
            return this.OnFinishLandProcess.AsObservable();
        }

        public void SetNextJump(JumpType jumpType)
        {
            this.JumpCirclePlayerModel.NextJumpType = GetValidatedNextJump(jumpType);
        }

        void SetCurrentJump(JumpType jumpType)
        {
            this.JumpCirclePlayerModel.CurrentJumpType = jumpType;
        }

        void SetMovePosition(JumpType jumpType)
        {
            this.JumpCirclePlayerModel.PositionType = GetValidatedMovePosition(jumpType);
        }

        JumpType GetValidatedNextJump(JumpType jumpType)
        {
            // Example: at Up, SetNextJump(Up) stores Default; at Middle, both Up and Down pass
            // through unchanged.
            return (jumpType == JumpType.Up && this.JumpCirclePlayerModel.PositionType == PositionType.Up) ? JumpType.Default :
                (jumpType == JumpType.Down && this.JumpCirclePlayerModel.PositionType == PositionType.Down) ? JumpType.Default : jumpType;
        }

        PositionType GetValidatedMovePosition(JumpType jumpType)
        {
            // Middle is returned only when the current position matches none of the three cases
            // below.
            var positionType = PositionType.Middle;

            switch (this.JumpCirclePlayerModel.PositionType)
            {
                case PositionType.Up:
                    // At the top only Down moves, and only to Middle; Up and Default stay at Up.
                    positionType = (jumpType == JumpType.Down) ? PositionType.Middle : PositionType.Up;
                    break;

                case PositionType.Middle:
                    // From the middle, Up and Down each move one step and Default stays put.
                    switch (jumpType)
                    {
                        case JumpType.Up:
                            positionType = PositionType.Up;
                            break;

                        case JumpType.Down:
                            positionType = PositionType.Down;
                            break;

                        default:
                            positionType = PositionType.Middle;
                            break;
                    }
                    break;

                case PositionType.Down:
                    // At the bottom only Up moves, to Middle, so the position never goes past Up
                    // or Down and changes by at most one step per jump.
                    positionType = (jumpType == JumpType.Up) ? PositionType.Middle : PositionType.Down;
                    break;
            }

            return positionType;
        }

        public class Factory : DefaultUseCaseFactory<JumpCirclePlayerUseCase>
        {
            protected override void Initialize(JumpCirclePlayerUseCase instance)
            {
                base.Initialize(instance);
                instance.JumpCirclePlayerModel = new DefaultModelFactory<JumpCirclePlayerModel>().Create();
                instance.OnApproachRun = new Subject<Unit>();
                instance.OnJump = new Subject<Unit>();
                instance.OnLand = new Subject<Unit>();
                instance.OnFinishLandProcess = new Subject<Unit>();
            }
        }
    }
}
