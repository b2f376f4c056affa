/*
 * Picks a random cloud model. The cloud list entity is translated into a list model on each call,
 * and one element of its List is chosen.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class CloudUseCase : IUseCase
    {
        private IGenericRepository<CloudListEntity> CloudListRepository { get; set; }

        private CloudListModelTranslator CloudListModelTranslator { get; set; }

        public class Factory : DefaultUseCaseFactory<CloudUseCase>
        {
            protected override void Initialize(CloudUseCase instance)
            {
                base.Initialize(instance);
                instance.CloudListRepository = new GenericRepository<CloudListEntity>.Factory().Create();
                instance.CloudListModelTranslator = new CloudListModelTranslator();
            }
        }

        public ICloudModel GetCloudModelRandomly()
        {
            // A new list model is built for every pick, so repeated calls share no state.
            return GetCloudListModel().List.Random();
        }

        private ICloudListModel GetCloudListModel()
        {
            // The translator converts the whole list entity at once, rather than translating entry
            // by entry.
            return CloudListModelTranslator.Translate(CloudListRepository.GetEntity());
        }
    }
}
