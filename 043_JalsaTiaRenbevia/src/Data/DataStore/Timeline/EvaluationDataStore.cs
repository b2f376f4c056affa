/*
 * Timeline data store that binds the Evaluation timeline name to its entity type; all behaviour is
 * inherited.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore.Timeline
{
	public class EvaluationDataStore : TimelineDataStore<TimelineName.Evaluation, TimelineEntity.Evaluation>
	{
	}
}
