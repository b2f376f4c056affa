/*
 * Timeline data store that binds the TransmissionGasTutorial timeline name to its entity. It sits
 * in the JalsaTia.Data namespace, not the Renbevia one.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Data.DataStore.TimelineDataStore
{
    public class TransmissionGasTutorialDataStore : TimelineDataStore<TimelineName.TransmissionGasTutorial,TimelineEntity.TransmissionGasTutorial>
    {
        
    }
}
