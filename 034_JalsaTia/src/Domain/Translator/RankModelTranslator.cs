/*
 * Copies all six fields of a rank entity, number, type, required point and the signboard, present
 * and next present objects, into a new RankModel. The objects are copied as references, so model
 * and entity point at the same GameObjects.
 */
using CAFU.Core.Domain.Translator;
using Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;

namespace Domain.Translator
{
    public class RankModelTranslator : IModelTranslator<IRankEntity, IRankModel>
    {
        public IRankModel Translate (IRankEntity entity)
        {
            return new RankModel
            {
                RankNumber = entity.RankNumber,
                Type = entity.Type,
                Signboard = entity.Signboard,
                Present = entity.Present,
                NextPresent = entity.NextPresent,
                RequiredPoint = entity.RequiredPoint
            };
        }
    }
}
