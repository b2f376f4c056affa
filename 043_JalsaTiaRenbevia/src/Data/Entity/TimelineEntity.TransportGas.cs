/*
 * Adds the transport gas timeline entity types to the partial TimelineEntity container: tutorial,
 * play, result, tanker loading and arrival, truck start, challenge result and challenge high
 * score. Each subclasses TimelineEntity with its TimelineName type as key, and data stores in this
 * codebase bind each pair.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Data.Entity
{
	public static partial class TimelineEntity
	{
		[System.Serializable]
		public class LoadedOnTanker : TimelineEntity<TimelineName.LoadedOnTanker>
		{
		}
		[System.Serializable]
		public class TransportGas : TimelineEntity<TimelineName.TransportGas>
		{
		}

		[System.Serializable]
		public class TransportGasTutorial : TimelineEntity<TimelineName.TransportGasTutorial>
		{
		}

		[System.Serializable]
		public class TransportGasResult : TimelineEntity<TimelineName.TransportGasResult>
		{
		}

		/// <summary>
		/// The key type is TimelineName.TransportGasTankerArriver;
		/// TransportGasTankerArriveDataStore binds exactly this pair, so renaming one side means
		/// updating both.
		/// </summary>
		[System.Serializable]
		public class TransportGasTankerArrive : TimelineEntity<TimelineName.TransportGasTankerArriver>
		{
		}

		[System.Serializable]
		public class TransportGasTruckStart : TimelineEntity<TimelineName.TransportGasTruckStart>
		{
		}

		[System.Serializable]
		public class TransportGasChallengeResult : TimelineEntity<TimelineName.TransportGasChallengeResult>
		{
		}
		
		[System.Serializable]
		public class ChallengeHighestScore : TimelineEntity<TimelineName.ChallengeHighestScore>
		{
		}
	}
}
