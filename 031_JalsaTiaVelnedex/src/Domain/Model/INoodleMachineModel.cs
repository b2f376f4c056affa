/*
 * Noodle machine model contract in which every property is a ReactiveProperty. The state, the
 * handle state, both scores and both counters can each be observed separately, and Reload is the
 * only method.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.Model
{
	public interface INoodleMachineModel : IModel
	{
		ReactiveProperty<Enumerates.NoodleMachineState> State { get; set; }
		ReactiveProperty<Enumerates.NoodleMachineHandleState> HandleState { get; set; }
		ReactiveProperty<float> HandleScore { get; set; }
		ReactiveProperty<float> NoodleScore { get; set; }
		ReactiveProperty<int> HandleCount { get; set; }
		ReactiveProperty<int> NoodleCount { get; set; }
		void Reload();
	}
}
