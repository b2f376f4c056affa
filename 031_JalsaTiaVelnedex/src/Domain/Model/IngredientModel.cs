/*
 * Pairs an ingredient type with a reactive state that starts at Wait; it defines no Reload.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class IngredientModel : IIngredientModel
    {
        public ReactiveProperty<IngredientState> State { get; set; } = new ReactiveProperty<IngredientState>(IngredientState.Wait);
        
        public IngredientType Type { get; set; }
    }
}
