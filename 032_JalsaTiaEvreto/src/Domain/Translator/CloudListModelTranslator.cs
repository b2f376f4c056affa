/*
 * Converts a cloud list entity into a CloudListModel by running each entry of its List through
 * CloudModelTranslator. The result is a new list of cloud models in the same order as the entity's
 * entries.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using System.Linq;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CloudListModelTranslator : IModelTranslator<CloudListEntity, ICloudListModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICloudListModel Translate(CloudListEntity entity)
        {
            return new CloudListModel()
            {
                List = entity.List.Select(x => new CloudModelTranslator().Translate(x)).ToList()
            };
        }
    }
}
