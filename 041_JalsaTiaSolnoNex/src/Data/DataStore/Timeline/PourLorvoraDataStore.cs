using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Data.DataStore.Timeline
{
    /// <summary>
    /// Timeline store for the PourLorvora timelines; behaviour comes from the base class.
    /// </summary>
    public class PourLorvoraDataStore : TimelineDataStore<TimelineName.PourLorvora, TimelineEntity.PourLorvora>
    {
    }
}
