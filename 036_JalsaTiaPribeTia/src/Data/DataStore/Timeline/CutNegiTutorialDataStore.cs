/*
 * Closes the timeline library's data store over the negi-cut tutorial name and entity.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity;

namespace JalsaTia.PribeTia.Data.DataStore.Timeline
{
	public class CutNegiTutorialDataStore : TimelineDataStore<TimelineName.CutNegiTutorial, TimelineEntity.CutNegiTutorial>
	{
	}
}
