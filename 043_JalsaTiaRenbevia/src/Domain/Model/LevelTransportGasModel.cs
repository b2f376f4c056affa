/*
 * Immutable pairing of a level number with the TransportGasEntity for that level; both values are
 * fixed at construction.
 */
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Domain.Model
{
    public class LevelTransportGasModel : ILevelTransportGasModel
    {
        public LevelTransportGasModel(int level, TransportGasEntity transportGasEntity)
        {
            Level = level;
            TransportGasEntity = transportGasEntity;
        }
        
        public int Level { get; }
        public TransportGasEntity TransportGasEntity { get; }
    }
}
