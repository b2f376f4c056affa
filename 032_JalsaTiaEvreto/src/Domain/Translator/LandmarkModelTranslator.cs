/*
 * Wraps a landmark entity's Value in a new LandmarkModel as its TimelineName. The value is passed
 * through as is and is not checked or resolved here.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class LandmarkModelTranslator : IModelTranslator<LandmarkEntity, ILandmarkModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ILandmarkModel Translate(LandmarkEntity entity)
        {
            return new LandmarkModel()
            {
                TimelineName = entity.Value
            };
        }
    }
}
