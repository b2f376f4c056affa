/*
 * Picks a random service request. Every entry value of the request list entity from the generic
 * repository is translated into a service request model, and one model is chosen at random. The
 * nested Factory supplies the repository and the translator.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class ServiceRequestUseCase
        : IServiceRequestUseCase
    {
        private IGenericRepository<ServiceRequestListEntity> ServiceRequestListRepository { get; set; }
        private ServiceRequestModelTranslator ServiceRequestModelTranslator { get; set; }

        private IEnumerable<IServiceRequestModel> GetRequestItemModelList() {
            // ToList translates every entry on each call before Random chooses one. The entry keys
            // are ignored, and only the values are used.
            return ServiceRequestListRepository.GetEntity().List
                .Select(itemPair => ServiceRequestModelTranslator.Translate(itemPair.Value))
                .ToList();
        }

        public IServiceRequestModel GetServiceRequestModelRandomly()
        {
            // Because the list is rebuilt per call, each pick is made over the repository's
            // current entity.
            return GetRequestItemModelList().Random();
        }

        public class Factory :
            DefaultUseCaseFactory<ServiceRequestUseCase>
        {
            protected override void Initialize(ServiceRequestUseCase instance)
            {
                instance.ServiceRequestListRepository = new GenericRepository<ServiceRequestListEntity, DefaultResolver>.Factory().Create();
                instance.ServiceRequestModelTranslator = new ServiceRequestModelTranslator();
            }
        }
    }
}
