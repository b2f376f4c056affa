/*
 * Bowl model contract: a reactive state and a reactive knead score that views can observe, plain
 * ingredient and mix counters, and Reload.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.Model
{
	public interface IBowlModel : IModel
	{
		ReactiveProperty<Enumerates.BowlState> State { get; set; }
		ReactiveProperty<float> KneadScore { get; set; }
		/// <summary>
		/// These counters are plain ints, not ReactiveProperty values, so changing them notifies no
		/// subscriber.
		/// </summary>
		int IngredientCount { get; set; }
		int MixCount { get; set; }
		void Reload();
	}
}
