/*
 * Scene component that hands out star thresholds for each rated scene from an EvaluationSeconds
 * asset assigned in the Inspector. Callers reach it through the static Instance, which finds the
 * component lazily, and then ask it for one scene's thresholds.
 */
using System;
using CAFU.Core.Data.DataStore;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.DataStore.Scene
{
    public class EvaluationRegulationDataStore : ObservableLifecycleMonoBehaviour, IDataStore, IEvaluationRegulationDataStore
    {
        private static EvaluationRegulationDataStore instance;
        public static EvaluationRegulationDataStore Instance
        {
            get
            {
                // The scene is searched only while the cached reference is null. If no such
                // component is loaded, FindObjectOfType returns null and so does Instance.
                if (instance == null)
                {
                    instance = FindObjectOfType<EvaluationRegulationDataStore>();
                }
                
                return instance;
            }
        }
        
        [SerializeField] private EvaluationSeconds evaluationSeconds = default;
        
        private EvaluationSeconds EvaluationSeconds => evaluationSeconds;

        /// <summary>
        /// Maps a SceneName to the matching field of the asset. For example, SceneName.PourMilk
        /// yields EvaluationSeconds.PourMilk.
        /// </summary>
        public IEvaluationRegulationEntity GetEvaluationRegulationEntity(SceneName sceneName)
        {
            switch (sceneName)
            {
                case SceneName.PourLorvora: return EvaluationSeconds.PourLorvora;
                case SceneName.PourMilk: return EvaluationSeconds.PourMilk;
                case SceneName.DropFruit: return EvaluationSeconds.DropFruit;
                // Any SceneName other than these three throws instead of returning null.
                default: throw new ArgumentOutOfRangeException(nameof(sceneName), sceneName, null);
            }
        }
    }
}
