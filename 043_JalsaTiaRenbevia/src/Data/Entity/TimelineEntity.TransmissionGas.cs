/*
 * Adds serializable timeline entity types for the TransmissionGas tutorial, play and result
 * timelines to the partial TimelineEntity container. Each subclasses TimelineEntity with its
 * matching TimelineName type as key, and a TimelineDataStore binds each pair.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Data.Entity
{
	public static partial class TimelineEntity
	{
		[System.Serializable]
		public class TransmissionGasTutorial : TimelineEntity<TimelineName.TransmissionGasTutorial>
		{
		}

		[System.Serializable]
		public class TransmissionGas : TimelineEntity<TimelineName.TransmissionGas>
		{
		}
		[System.Serializable]
		public class TransmissionGasResult : TimelineEntity<TimelineName.TransmissionGasResult>
		{
		}
	}
}
