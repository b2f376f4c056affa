/*
 * Closes the timeline library's data store over the title timeline types.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;

namespace JalsaTia.PribeTia.Data.DataStore.Timeline
{
	public class TitleDataStroe : TimelineDataStore<TimelineName.Title, TimelineEntity.Title>
	{
	}
}
