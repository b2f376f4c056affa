/*
 * Builds a RoundTurnModel from a stored FinishRoundTurnEntity. A null entity gives a null model.
 */
using CAFU.Core.Domain.Translator;
using CAFU.TurnBasedStrategy.Scripts.Data.Entity;
using CAFU.TurnBasedStrategy.Domain.Model;

namespace CAFU.TurnBasedStrategy.Scripts.Domain.Translator
{
    public class FinishRoundTurnModelTranslator : IModelTranslator<FinishRoundTurnEntity, RoundTurnModel>
    {
        public RoundTurnModel Translate(FinishRoundTurnEntity entity)
        {
            if (entity == null) { return null; }
            // The constructor's Clear first creates counters and an empty list. The initializer
            // then replaces them with new counters holding the stored values and with the entity's
            // own list object.
            return new RoundTurnModel()
            {
                Round = new UniRx.ReactiveProperty<int>(entity.Round),
                Turn = new UniRx.ReactiveProperty<int>(entity.Turn),
                PlayerCount = entity.PlayerCount,
                PlayOrderList = entity.PlayerOrderList,
            };
        }

    }
}
