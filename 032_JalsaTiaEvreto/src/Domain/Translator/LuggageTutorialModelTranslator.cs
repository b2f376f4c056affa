/*
 * Builds a luggage tutorial model from its stored entity by wrapping the saved Watched bool in a
 * new UniRx ReactiveProperty that subscribers can observe. This is the reverse of
 * LuggageTutorialEntityTranslator.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class LuggageTutorialModelTranslator : IModelTranslator<ILuggageTutorialEntity, ILuggageTutorialModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ILuggageTutorialModel Translate(ILuggageTutorialEntity entity)
        {
            return new LuggageTutorialModel()
            {
                Watched = new ReactiveProperty<bool>(entity.Watched),
            };
        }
    }
}
