/*
 * Drives the noodle machine through rounds of handle turns and a cut, with everything kept in one
 * reactive model. The model is created by the factory and published on a replaying subject.
 * Subscriptions on the handle and noodle scores move the machine on once callers have added enough
 * score. External NextState calls do the other transitions, through Wait, Handle, HandleFinish,
 * Cut and Clear. A round counts up to three handle turns. The Cut step then starts another round
 * while the noodle count is below two, and otherwise moves to Clear.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.Model;
using UniRx;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    public class NoodleMachineUseCase : IUseCase
    {
        /// <summary>
        /// Replays the model to subscribers that attach after the factory has run.
        /// </summary>
        public readonly ReplaySubject<INoodleMachineModel> InitializedNoodleMachineSubject = new ReplaySubject<INoodleMachineModel>();
        private INoodleMachineModel NoodleMachineModel;
        public class Factory : DefaultUseCaseFactory<NoodleMachineUseCase>
        {
            /// <summary>
            /// The model and its score subscriptions exist only after this runs, so the other
            /// members assume the factory built the instance.
            /// </summary>
            protected override void Initialize(NoodleMachineUseCase instance)
            {
                base.Initialize(instance);
                instance.InitializeNoodleMachineModel();
            }
        }

        private void InitializeNoodleMachineModel()
        {
            NoodleMachineModel = new DefaultModelFactory<NoodleMachineModel>().Create();
            // A handle turn completes only when the score passes the threshold while in Handle,
            // with the handle Active and fewer than three turns counted. NextHandle then
            // deactivates the handle until NextState reactivates it.
            NoodleMachineModel.HandleScore.Where(x => x > Constants.Constants.NOODLEMACHINE_HANDLE_SCORE_THRESHOLD)
                              .Where(_ => NoodleMachineModel.State.Value == NoodleMachineState.Handle)
                              .Where(_ => NoodleMachineModel.HandleState.Value == NoodleMachineHandleState.Active)
                              .Where(_ => HasNextHandle())
                              .Subscribe(_ => NextHandle());
            // In HandleFinish, passing the cut threshold advances to Cut. The score is reset so
            // the same total cannot also satisfy the put check below.
            NoodleMachineModel.NoodleScore.Where(x => x > Constants.Constants.NOODLEMACHINE_CUT_SCORE_THRESHOLD)
                              .Where(_ => NoodleMachineModel.State.Value == NoodleMachineState.HandleFinish)
                              .Subscribe(_ =>
                              {
                                  NextState();
                                  NoodleMachineModel.NoodleScore.Value = 0;
                              });

            // While the state is CutFinish, passing the put threshold calls NextState.
            NoodleMachineModel.NoodleScore.Where(x => x > Constants.Constants.NOODLEMACHINE_PUT_SCORE_THRESHOLD)
                              .Where(_ => NoodleMachineModel.State.Value == NoodleMachineState.CutFinish)
                              .Subscribe(_ =>
                              {
                                  NextState();
                              });
            InitializedNoodleMachineSubject.OnNext(NoodleMachineModel);
        }
        public void Reload()
        {
            NoodleMachineModel.Reload();
        }

        public void AddHandleScore(float score)
        {
            // Score added while the handle is Inactive is dropped, so input between turns does not
            // count toward the next turn.
            if (NoodleMachineModel.HandleState.Value != NoodleMachineHandleState.Active) return;
            NoodleMachineModel.HandleScore.Value += score;
            
        }

        public void AddNoodleScore(float score)
        {
            // Always accumulates; the subscriptions above decide whether the total matters for the
            // current state.
            NoodleMachineModel.NoodleScore.Value += score;
        }

        private void ChangeState(NoodleMachineState state)
        {
            NoodleMachineModel.State.Value = state;
        }

        private void ChangeHandleState(NoodleMachineHandleState state)
        {
            NoodleMachineModel.HandleState.Value = state;
        }

        /// <summary>
        /// Counts 0, 1 and 2 allow another turn, so a round has three turns and the count ends at
        /// 3.
        /// </summary>
        bool HasNextHandle() => NoodleMachineModel.HandleCount.Value < 3;

        /// <summary>
        /// Noodle counts 0 and 1 allow another round, so including the first there are three rounds
        /// before Clear.
        /// </summary>
        bool HasNextNoodle() => NoodleMachineModel.NoodleCount.Value < 2;

        void NextHandle()
        {
            // Inactive blocks further handle score until NextState sets it back to Active.
            NoodleMachineModel.HandleState.Value = NoodleMachineHandleState.Inactive;
            NoodleMachineModel.HandleCount.Value++;
            NoodleMachineModel.HandleScore.Value = 0;
        }

        void NextNoodle()
        {
            // Starts a new round: back to Handle with the handle and score counters cleared and
            // the noodle count raised by one.
            NoodleMachineModel.State.Value = NoodleMachineState.Handle;
            NoodleMachineModel.HandleCount.Value = 0;
            NoodleMachineModel.NoodleCount.Value++;
            NoodleMachineModel.HandleScore.Value = 0;
            NoodleMachineModel.NoodleScore.Value = 0;
        }

        public TimelineName.NoodleMachine GetCurrentTimelineName()
        {
            // The index counts handle turns across rounds, for example HandleCount 2 with
            // NoodleCount 1 gives Noodle5. Enum.Parse throws if no member has the built name.
            if (NoodleMachineModel.State.Value == NoodleMachineState.Handle)
                return (TimelineName.NoodleMachine)Enum.Parse(typeof(TimelineName.NoodleMachine), "Noodle" + (NoodleMachineModel.HandleCount.Value + NoodleMachineModel.NoodleCount.Value * 3));
            if (NoodleMachineModel.State.Value == NoodleMachineState.Cut)
            {
                // Cut names count from 1, so NoodleCount 0 gives Cut1. At NoodleCount 2 the Clear
                // timeline is used instead.
                if(HasNextNoodle()) return (TimelineName.NoodleMachine)Enum.Parse(typeof(TimelineName.NoodleMachine), "Cut" + (NoodleMachineModel.NoodleCount.Value + 1));
                return TimelineName.NoodleMachine.Clear;
            }
            return TimelineName.NoodleMachine.Show;
        }

        public void NextState()
        {
            switch (NoodleMachineModel.State.Value)
            {
                case NoodleMachineState.Wait:
                    ChangeState(NoodleMachineState.Handle);
                    // Entering Handle also activates the handle so the first turn can accept
                    // score.
                    ChangeHandleState(NoodleMachineHandleState.Active);
                    break;
                case NoodleMachineState.Handle:
                    // After NextHandle has raised the count, a count below three reactivates the
                    // handle and three ends the turns.
                    if (HasNextHandle())
                    {
                        ChangeHandleState(NoodleMachineHandleState.Active);
                    }
                    else
                    {
                        ChangeState(NoodleMachineState.HandleFinish);
                    }
                    break;
                case NoodleMachineState.HandleFinish:
                    ChangeState(NoodleMachineState.Cut);
                    break;
                case NoodleMachineState.Cut:
                    if (HasNextNoodle())
                    {
                        NextNoodle();
                        // NextNoodle has already set the state to Handle, so only the handle needs
                        // reactivating.
                        ChangeHandleState(NoodleMachineHandleState.Active);
                    }
                    else
                    {
                        ChangeState(NoodleMachineState.Clear);
                    }
                    break;
            }
        }
        public IObservable<Unit> OnChangeStateAsObservable(NoodleMachineState state){
            // The ReactiveProperty sends its current value on subscribe, so this fires at once if
            // the machine is already in the state.
            return NoodleMachineModel.State.Where(x => x == state).AsUnitObservable();
        }
        public IObservable<Unit> OnChangeHandleStateAsObservable(NoodleMachineHandleState state){
            return NoodleMachineModel.HandleState.Where(x => x == state).AsUnitObservable();
        }
        public IObservable<int> OnChangeHandleCountAsObservable(){
            // Filtering out zero hides the resets done by NextNoodle and passes only real
            // increments.
            return NoodleMachineModel.HandleCount.Where(x => x > 0);
        }
        public IObservable<int> OnChangeNoodleCountAsObservable(){
            return NoodleMachineModel.NoodleCount.Where(x => x > 0);
        }
    }
}
