/*
 * Resolves destination models for the avatar logic. The destination list is translated on each
 * lookup, and the selected or incorrect destination type held by DestinationRepository chooses
 * which model is returned. GetSelectedDestinationModel and GetIncorrectDestinationModel both go
 * through GetDestinationModel, which searches that list by type.
 */
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using ExtraLinq;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Repository;
using JalsaTia.Evreto.Domain.Translator;
using CAFU.Generics.Domain.Repository;
using System.Collections.Generic;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class DestinationUseCase : ISingletonUseCase
    {
        private DestinationRepository DestinationRepository { get; set; }

        private DestinationModelTranslator DestinationModelTranslator { get; set; }

        private IGenericRepository<DestinationListEntity> DestinationListRepository { get; set; }

        public class Factory : DefaultUseCaseFactory<DestinationUseCase>
        {
            protected override void Initialize(DestinationUseCase instance)
            {
                base.Initialize(instance);
                instance.DestinationRepository = new DestinationRepository.Factory().Create();
                instance.DestinationListRepository = new GenericRepository<DestinationListEntity>.Factory().Create();
                instance.DestinationModelTranslator = new DestinationModelTranslator();
            }
        }

        private IEnumerable<IDestinationModel> GetDestinationModelList()
        {
            return DestinationListRepository.GetEntity().List.Select(destinationPair =>
                DestinationModelTranslator.Translate(destinationPair.Value)).ToList();
        }

        public IDestinationModel GetDestinationModel(DestinationType type)
        {
            // Returns the first model in list order whose Type matches, so among duplicates the
            // earliest wins. First throws InvalidOperationException when no entry has that type.
            return GetDestinationModelList().First(x => x.Type == type);
        }

        public IDestinationModel GetSelectedDestinationModel()
        {
            // Reads the repository's DestinationType at call time, so a change there applies from
            // the next call.
            return GetDestinationModel(DestinationRepository.DestinationType);
        }

        public IDestinationModel GetIncorrectDestinationModel()
        {
            // Same lookup, keyed by IncorrectDestinationType; AvatarUseCase uses it for the share
            // of avatars not given the selected destination.
            return GetDestinationModel(DestinationRepository.IncorrectDestinationType);
        }
    }
}
