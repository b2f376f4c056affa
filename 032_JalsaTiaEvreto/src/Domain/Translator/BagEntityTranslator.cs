/*
 * Converts a bag model into a new BagEntity for the data layer by copying only Type and Image.
 * Each call returns a separate entity object.
 */
using JalsaTia.Evreto.Domain.Model;
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class BagEntityTranslator : IEntityTranslator<IBagModel, IBagEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IBagEntity Translate(IBagModel model)
        {
            return new BagEntity()
            {
                Type = model.Type,
                Image = model.Image
            };
        }
    }
}
