/*
 * Timeline data store that binds the MiningGas timeline name to its entity type; all behaviour is
 * inherited.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore.TimelineDataStore
{
    public class MiningGasDataStore : TimelineDataStore<TimelineName.MiningGas,TimelineEntity.MiningGas>
    {
    }
}
