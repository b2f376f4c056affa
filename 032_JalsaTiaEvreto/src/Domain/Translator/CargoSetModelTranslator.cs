/*
 * Turns a cargo set entity into a CargoSetModel whose List holds one luggage set model per entry,
 * made by LuggageSetModelTranslator in the same order. A new translator is created for each
 * element.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using System.Linq;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CargoSetModelTranslator : IModelTranslator<CargoSetEntity, ICargoSetModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICargoSetModel Translate(CargoSetEntity entity)
        {
            return new CargoSetModel()
            {
                List = entity.List.Select(x => new LuggageSetModelTranslator().Translate(x)).ToList()
            };
        }
    }
}
