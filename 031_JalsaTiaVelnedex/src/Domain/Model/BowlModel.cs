/*
 * Holds the bowl's state and knead score as reactive properties and its ingredient and mix
 * counters as plain integers, all driven by BowlUseCase.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class BowlModel : IBowlModel
    {
        public ReactiveProperty<BowlState> State { get; set; } = new ReactiveProperty<BowlState>(BowlState.Wait);
        public ReactiveProperty<float> KneadScore { get; set; } = new ReactiveProperty<float>(0);
        
        public int IngredientCount { get; set; }
        public int MixCount { get; set; }

        public void Reload()
        {
            IngredientCount = 0;
            MixCount = 0;
            KneadScore.Value = 0;
            // Set last, so observers reacting to Wait already see zeroed counters and score.
            State.Value = BowlState.Wait;
        }
    }
}
