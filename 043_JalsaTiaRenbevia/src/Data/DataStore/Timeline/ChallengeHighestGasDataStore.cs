/*
 * Timeline data store that binds the ChallengeHighestScore timeline name to its entity type; all
 * behaviour is inherited.
 */
using CAFU.Timeline.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore.Timeline
{
	public class ChallengeHighestGasDataStore : TimelineDataStore<TimelineName.ChallengeHighestScore, TimelineEntity.ChallengeHighestScore>
	{
	}
}
