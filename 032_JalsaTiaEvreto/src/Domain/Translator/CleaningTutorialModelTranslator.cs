/*
 * Builds a cleaning tutorial model from its stored entity by wrapping the saved Watched bool in a
 * new UniRx ReactiveProperty, so subscribers can observe later changes. This is the reverse of
 * CleaningTutorialEntityTranslator.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CleaningTutorialModelTranslator : IModelTranslator<ICleaningTutorialEntity, ICleaningTutorialModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICleaningTutorialModel Translate(ICleaningTutorialEntity entity)
        {
            return new CleaningTutorialModel()
            {
                Watched = new ReactiveProperty<bool>(entity.Watched),
            };
        }
    }
}
