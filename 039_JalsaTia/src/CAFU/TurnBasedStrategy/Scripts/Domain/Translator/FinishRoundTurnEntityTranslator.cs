/*
 * Turns a live RoundTurnModel into a storable FinishRoundTurnEntity by reading the current counter
 * values. A null model gives a null entity.
 */
using CAFU.Core.Domain.Translator;
using CAFU.TurnBasedStrategy.Scripts.Data.Entity;
using CAFU.TurnBasedStrategy.Domain.Model;

namespace CAFU.TurnBasedStrategy.Scripts.Domain.Translator
{
    public class FinishRoundTurnEntityTranslator : IEntityTranslator<RoundTurnModel, FinishRoundTurnEntity>
    {
        public FinishRoundTurnEntity Translate(RoundTurnModel model)
        {
            if (model == null) { return null; }
            return new FinishRoundTurnEntity()
            {
                Round = model.Round.Value,
                Turn = model.Turn.Value,
                PlayerCount = model.PlayerCount,
                PlayerOrderList = model.PlayOrderList,
            };
        }
    }
}
