/*
 * Picks a random cargo set for the luggage game. The cargo set list entity comes from a generic
 * repository and is translated whole into a list model, and one element of that list is chosen at
 * random. The nested Factory supplies the repository and the translator.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class LuggageSetUseCase
        : ISingletonUseCase
    {
        private IGenericRepository<CargoSetListEntity> CargoSetListRepository { get; set; }
        private CargoSetListModelTranslator CargoSetListModelTranslator { get; set; }

        private ICargoSetListModel GetCargoSetListModel()
        {
            // Reads and translates the entity again on each call; nothing is cached on the
            // instance.
            return CargoSetListModelTranslator.Translate(CargoSetListRepository.GetEntity());
        }

        public ICargoSetModel GetCargoSetModelRandomly()
        {
            // Because each call goes through GetCargoSetListModel, the pick is made over a freshly
            // translated list every time.
            return GetCargoSetListModel().List.Random();
        }

        public class Factory :
            DefaultUseCaseFactory<LuggageSetUseCase>
        {
            protected override void Initialize(LuggageSetUseCase instance)
            {
                instance.CargoSetListRepository = new GenericRepository<CargoSetListEntity, DefaultResolver>.Factory().Create();
                instance.CargoSetListModelTranslator = new CargoSetListModelTranslator();
            }
        }
    }
}
