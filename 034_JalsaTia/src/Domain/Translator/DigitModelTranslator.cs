/*
 * Turns a digit entity into a new DigitModel by copying its number and serif sprite; DigitUseCase
 * calls it once per lookup, so each call returns a separate model.
 */
using CAFU.Core.Domain.Translator;
using Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;

namespace Domain.Translator
{
    public class DigitModelTranslator : IModelTranslator<IDigitEntity, IDigitModel>
    {
        public IDigitModel Translate (IDigitEntity entity)
        {
            return new DigitModel
            {
                Number = entity.Number,
                SerifImage = entity.SerifImage
            };
        }
    }
}
