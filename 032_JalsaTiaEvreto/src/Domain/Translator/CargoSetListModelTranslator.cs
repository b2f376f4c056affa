/*
 * Turns a cargo set list entity into a model by translating every element of its List with
 * CargoSetModelTranslator, which in turn translates each luggage set. Select keeps the entity's
 * order.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using System.Linq;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CargoSetListModelTranslator : IModelTranslator<CargoSetListEntity, ICargoSetListModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICargoSetListModel Translate(CargoSetListEntity entity)
        {
            return new CargoSetListModel()
            {
                List = entity.List.Select(x => new CargoSetModelTranslator().Translate(x)).ToList()
            };
        }
    }
}
