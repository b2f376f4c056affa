using CAFU.Timeline.Data.DataStore;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Data.DataStore.Timeline
{
    /// <summary>
    /// Timeline store for the ChoiceLorvora timelines; behaviour comes from the base class.
    /// </summary>
    public class ChoiceLorvoraDataStore : TimelineDataStore<TimelineName.ChoiceLorvora, TimelineEntity.ChoiceLorvora>
    {
    }
}
