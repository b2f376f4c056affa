/*
 * Scene component that returns star thresholds for each scene from an EvaluationSeconds asset
 * assigned in the inspector. Instance finds the first such object in the loaded scenes and caches
 * it.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.DataStore.Scene
{
	public class EvaluationRegulationDataStore : ObservableLifecycleMonoBehaviour, IDataStore, IEvaluationRegulationDataStore
	{
		private static EvaluationRegulationDataStore instance = null;

		public static EvaluationRegulationDataStore Instance
		{
			get
			{
				// Unity's overloaded null check also treats a destroyed object as null, so the
				// lookup runs again after destruction.
				if (instance == null)
				{
					instance = FindObjectOfType<EvaluationRegulationDataStore>();
				}
				return instance;
			}
		}

		[SerializeField]
		private EvaluationSeconds evaluationSeconds = default(EvaluationSeconds);
		private EvaluationSeconds EvaluationSeconds => evaluationSeconds;

		public IEvaluationRegulationEntity GetEvaluationRegulationEntity(SceneName sceneName)
		{
			// Only these three scenes have thresholds; any other SceneName throws
			// ArgumentOutOfRangeException.
			switch (sceneName)
			{
				case SceneName.TransmissionGas:
					return EvaluationSeconds.TransmissionGas;
				case SceneName.TransportGas:
					return EvaluationSeconds.TransportGas;
				case SceneName.TransportGas_Challenge:
					return EvaluationSeconds.TransportGasChallenge;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(sceneName), sceneName, null);
			}
		}
	}
}
