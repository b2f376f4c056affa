/*
 * Finds the landmark for a destination by reading the landmark list entity from a generic
 * repository and filtering its key/value entries by destination. The first matching value is
 * translated into a landmark model. The nested Factory is what fills the private repository and
 * translator, so GetLandmarkModel depends on an instance built through it.
 */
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
    public class LandmarkUseCase
        : ISingletonUseCase
    {
        private IGenericRepository<LandmarkListEntity> LandmarkListRepository { get; set; }
        private LandmarkModelTranslator LandmarkModelTranslator { get; set; }

        public ILandmarkModel GetLandmarkModel(DestinationType dest)
        {
            // LINQ is lazy, so only the first matching entry is translated. If keys repeat, the
            // earliest match wins; if no entry has this key, First throws
            // InvalidOperationException.
            return LandmarkListRepository.GetEntity().List
                .Where(x => x.Key == dest)
                .Select(x => LandmarkModelTranslator.Translate(x.Value))
                .First();
        }

        public class Factory : DefaultUseCaseFactory<LandmarkUseCase>
        {
            protected override void Initialize(LandmarkUseCase instance)
            {
                instance.LandmarkListRepository = new GenericRepository<LandmarkListEntity, DefaultResolver>.Factory().Create();
                instance.LandmarkModelTranslator = new LandmarkModelTranslator();
            }
        }
    }
}
