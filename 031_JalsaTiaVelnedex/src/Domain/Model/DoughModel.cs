/*
 * Holds the dough stage's state and step count as reactive properties driven by DoughUseCase;
 * Reload puts them back to Wait and zero.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class DoughModel : IDoughModel
    {
        public ReactiveProperty<DoughState> State { get; set; } = new ReactiveProperty<DoughState>(DoughState.Wait);
        public ReactiveProperty<int> StepCount { get; set; } = new ReactiveProperty<int>(0);

        public void Reload()
        {
            State.Value = DoughState.Wait;
            StepCount.Value = 0;
        }
    }
}
