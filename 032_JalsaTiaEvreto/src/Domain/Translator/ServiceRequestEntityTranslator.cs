/*
 * Converts a service request model into a new ServiceRequestEntity by copying ServiceType,
 * GenerationType, BalloonSprite and ItemSprite. No passenger status is written to the entity,
 * although ServiceRequestModelTranslator gives each model one.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class ServiceRequestEntityTranslator : IEntityTranslator<IServiceRequestModel, IServiceRequestEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IServiceRequestEntity Translate(IServiceRequestModel model)
        {
            return new ServiceRequestEntity()
            {
                ServiceType = model.ServiceType,
                GenerationType = model.GenerationType,
                BalloonSprite = model.BalloonSprite,
                ItemSprite = model.ItemSprite
            };
        }
    }
}
