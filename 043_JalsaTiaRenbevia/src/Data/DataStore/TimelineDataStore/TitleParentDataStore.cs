/*
 * Timeline data store that binds the TitleParent timeline name to its entity type; all behaviour
 * is inherited.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore.TimelineDataStore
{
    public class TitleParentDataStore : TimelineDataStore<TimelineName.TitleParent,TimelineEntity.TitleParent>
    {
        
    }
}
