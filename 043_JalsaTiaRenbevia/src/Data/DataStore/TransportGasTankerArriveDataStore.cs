/*
 * Timeline data store that binds TimelineName.TransportGasTankerArriver to the
 * TransportGasTankerArrive entity type; all behaviour is inherited.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore
{
    public class TransportGasTankerArriveDataStore : TimelineDataStore<TimelineName.TransportGasTankerArriver,TimelineEntity.TransportGasTankerArrive>
    {
        
    }
}
