/*
 * Builds a handling tutorial model from its stored entity by wrapping the saved Watched bool in a
 * new UniRx ReactiveProperty that subscribers can observe. This is the reverse of
 * HandlingTutorialEntityTranslator.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class HandlingTutorialModelTranslator : IModelTranslator<IHandlingTutorialEntity, IHandlingTutorialModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IHandlingTutorialModel Translate(IHandlingTutorialEntity entity)
        {
            return new HandlingTutorialModel()
            {
                Watched = new ReactiveProperty<bool>(entity.Watched),
            };
        }
    }
}
