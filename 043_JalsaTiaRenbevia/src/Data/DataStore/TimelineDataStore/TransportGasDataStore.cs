/*
 * Timeline data store that binds the TransportGas timeline name to its entity type; all behaviour
 * is inherited.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore.TimelineDataStore
{
    public class TransportGasDataStore : TimelineDataStore<TimelineName.TransportGas, TimelineEntity.TransportGas>
    {
    }
}
