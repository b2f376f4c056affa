/*
 * Immutable domain model of a bacterium, built by BacteriaModelTranslator from a BacteriaEntity;
 * PrimaryId returns the same value as Id for IPrimaryId lookups.
 */
using CAFU.Core.Domain.Model;
using CAFU.Flow.Utility;
using JalsaTia.Soltadex.Application.Enumerates;

namespace JalsaTia.Soltadex.Domain.Model
{
    public class BacteriaModel : IModel, IPrimaryId
    {
        public BacteriaModel(int id, BacteriaType bacteriaType)
        {
            Id = id;
            BacteriaType = bacteriaType;
        }

        public int PrimaryId => Id;

        public int Id { get; }

        public BacteriaType BacteriaType { get; }
    }
}
