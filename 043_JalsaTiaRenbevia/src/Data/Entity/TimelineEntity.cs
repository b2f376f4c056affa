/*
 * Adds timeline entity types for the mining gas drill, pump, main play and result timelines to the
 * partial TimelineEntity container. The matching mining data stores pair each one with its
 * TimelineName key.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Data.Entity
{
	public static partial class TimelineEntity
	{
		[System.Serializable]
		public class MiningGasDrill : TimelineEntity<TimelineName.MiningGasDrill>
		{
		}

		[System.Serializable]
		public class MiningGasPump : TimelineEntity<TimelineName.MiningGasPump>
		{
		}

		[System.Serializable]
		public class MiningGas : TimelineEntity<TimelineName.MiningGas>
		{
		}

		[System.Serializable]
		public class MiningGasResult : TimelineEntity<TimelineName.MiningGasResult>
		{
		}
	}
}
