/*
 * Timeline data store that binds the TransmissionGas timeline name to its entity type; all
 * behaviour is inherited from TimelineDataStore.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore.TimelineDataStore
{
    public class TransmissionGasDataStore : TimelineDataStore<TimelineName.TransmissionGas, TimelineEntity.TransmissionGas>
    {
    }
}
