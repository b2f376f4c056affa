/*
 * Dough model contract with a reactive state and a reactive step count for observers, plus a
 * Reload operation.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.Model
{
	public interface IDoughModel : IModel
	{
		ReactiveProperty<Enumerates.DoughState> State { get; set; }
		ReactiveProperty<int> StepCount { get; set; }
		void Reload();
	}
}
