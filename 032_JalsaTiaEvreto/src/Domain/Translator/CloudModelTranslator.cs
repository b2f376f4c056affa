/*
 * Copies a cloud entity's Cloud and SE values into a new CloudModel, with no lookup or conversion
 * of either value. CloudListModelTranslator calls it once per entry.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CloudModelTranslator : IModelTranslator<CloudEntity, ICloudModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICloudModel Translate(CloudEntity entity)
        {
            return new CloudModel()
            {
                Cloud = entity.Cloud,
                SE = entity.SE
            };
        }
    }
}
