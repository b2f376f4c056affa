/*
 * Builds a ServiceRequestModel from a service request entity by copying ServiceType,
 * GenerationType and the balloon and item sprites.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class ServiceRequestModelTranslator : IModelTranslator<IServiceRequestEntity, IServiceRequestModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IServiceRequestModel Translate(IServiceRequestEntity entity)
        {
            // Status starts as a new ReactiveProperty set to PassengerStatus.None on every
            // translation, because the entity holds no status. Each model therefore gets its own
            // observable status.
            return new ServiceRequestModel()
            {
                ServiceType = entity.ServiceType,
                GenerationType = entity.GenerationType,
                BalloonSprite = entity.BalloonSprite,
                ItemSprite = entity.ItemSprite,
                Status = new ReactiveProperty<PassengerStatus>(PassengerStatus.None)
            };
        }
    }
}
