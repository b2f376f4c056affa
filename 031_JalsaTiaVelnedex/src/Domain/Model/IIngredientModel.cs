/*
 * Ingredient model contract: a plain ingredient type plus a reactive state that subscribers can
 * watch for changes.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.Model
{
	public interface IIngredientModel : IModel
	{
		Enumerates.IngredientType Type { get; set; }
		ReactiveProperty<Enumerates.IngredientState> State { get; set; }
	}
}
