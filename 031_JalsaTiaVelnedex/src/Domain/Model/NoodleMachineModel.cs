/*
 * Keeps the noodle machine's state, handle state, handle and noodle scores, and handle and noodle
 * counts as reactive properties, so observers see each change as it happens.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class NoodleMachineModel : INoodleMachineModel
    {
        public ReactiveProperty<NoodleMachineState> State { get; set; } = new ReactiveProperty<NoodleMachineState>(NoodleMachineState.Wait);
        public ReactiveProperty<NoodleMachineHandleState> HandleState { get; set; } = new ReactiveProperty<NoodleMachineHandleState>(NoodleMachineHandleState.Inactive);
        public ReactiveProperty<float> HandleScore { get; set; } = new ReactiveProperty<float>(0);
        public ReactiveProperty<float> NoodleScore { get; set; } = new ReactiveProperty<float>(0);
        public ReactiveProperty<int> HandleCount { get; set; } = new ReactiveProperty<int>(0);
        public ReactiveProperty<int> NoodleCount { get; set; } = new ReactiveProperty<int>(0);

        /// <summary>
        /// State is reset first, so an observer reacting to Wait can still read the old scores and
        /// counts; the four numbers are zeroed after it.
        /// </summary>
        public void Reload()
        {
            State.Value = NoodleMachineState.Wait;
            HandleState.Value = NoodleMachineHandleState.Inactive;
            NoodleScore.Value = 0;
            HandleScore.Value = 0;
            HandleCount.Value = 0;
            NoodleCount.Value = 0;
        }
    }
}
