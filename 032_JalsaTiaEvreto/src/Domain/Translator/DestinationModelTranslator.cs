/*
 * Builds a DestinationModel from a destination entity by copying its Type, Image, Color and
 * NameVoice one to one into a new model. No field is looked up, validated or given a default.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class DestinationModelTranslator : IModelTranslator<IDestinationEntity, IDestinationModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IDestinationModel Translate(IDestinationEntity entity)
        {
            return new DestinationModel()
            {
                Type = entity.Type,
                Image = entity.Image,
                Color = entity.Color,
                NameVoice = entity.NameVoice
            };
        }
    }
}
