/*
 * Records per-scene star ratings and clear times, loads scene regulations that map threshold
 * values to stars, and picks a result voice clip from the summed star points. Its collaborators
 * are set only by the nested Factory, so instances must be created through it.
 * LoadEvaluationRegulation must run before GetRegulationMap, which otherwise dereferences a null
 * model.
 */
using CAFU.Core.Domain.Repository;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Renbevia.Domain.Repository;
using JalsaTia.Renbevia.Domain.Translator;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class EvaluationUseCase : IEvaluationUseCase
    {
        private IEvaluationResultModel EvaluationResultModel { get; set; }
        private IEvaluationRegulationModel EvaluationRegulationModel { get; set; }
        private EvaluationRegulationTranslator EvaluationRegulationTranslator { get; set; }
        private EvaluationRegulationRepository EvaluationRegulationRepository { get; set; }

        private IGenericRepository<ResultVoiceMapEntityListEntity> ResultVoiceRepository { get; set; }

        public EvaluationUseCase()
        {
        }

        public StarType GetStar(SceneName sceneName)
        {
            return EvaluationResultModel.ResultMap[sceneName];
        }
        
        /// <summary>
        /// The setters return silently when no result model is set, while the getters have no such
        /// check.
        /// </summary>
        public void SetStar(SceneName sceneName, StarType starType)
        {
            if (EvaluationResultModel == null) return;
            
            EvaluationResultModel.ResultMap[sceneName] = starType;
        }
        
        /// <summary>
        /// Adds the points of the two regular scenes; the challenge scene is not included.
        /// </summary>
        public int GetResultSummary()
        {
            return (EvaluationResultModel.ResultMap[SceneName.TransmissionGas].GetPoint()) +
                   (EvaluationResultModel.ResultMap[SceneName.TransportGas].GetPoint());
        }
        
        public void LoadEvaluationRegulation(SceneName sceneName)
        {
            EvaluationRegulationModel = EvaluationRegulationTranslator.Translate(
                EvaluationRegulationRepository.GetEvaluationRegulationEntity(sceneName)
            );
        }
        
        public Dictionary<int, StarType> GetRegulationMap()
        {
            return EvaluationRegulationModel.RegulationMap;
        }

        
        public void SetTimeResult(SceneName sceneName, float time)
        {
            if (EvaluationResultModel == null) return;
            
            EvaluationResultModel.ResultTime[sceneName] = time;
        }
        
        public float GetTimeResult(SceneName sceneName)
        {
            return EvaluationResultModel.ResultTime[sceneName];
        }

        public AudioClip GetResultVoice()
        {
            // The same sum as GetResultSummary, computed inline.
            var resultSummary =
                (EvaluationResultModel.ResultMap[SceneName.TransmissionGas].GetPoint()) +
                (EvaluationResultModel.ResultMap[SceneName.TransportGas].GetPoint());
            
            // Picks the first entry whose inclusive From–To range holds the sum. With ranges 0–2
            // and 2–4, a sum of 2 matches whichever is listed first, and LINQ First throws
            // InvalidOperationException when no range matches.
            return ResultVoiceRepository.GetEntity().List
                .First(x => x.From <= resultSummary && resultSummary <= x.To)
                .VoiceAudioClip;
        }
        
        public AudioClip GetResultVoiceChallenge()
        {
            // The single challenge scene's point is doubled, e.g. a point of 2 becomes 4, and
            // looked up in the same voice ranges as the two-scene sum.
            var resultSummary = EvaluationResultModel.ResultMap[SceneName.TransportGas_Challenge].GetPoint()*2;
            
            return ResultVoiceRepository.GetEntity().List
                .First(x => x.From <= resultSummary && resultSummary <= x.To)
                .VoiceAudioClip;
        }
        
        
        /// <summary>
        /// Sets the regulation translator and repository, a result model and the generic voice
        /// repository after base initialization. None of them is set anywhere else.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<EvaluationUseCase>
        {
            protected override void Initialize(EvaluationUseCase instance)
            {
                base.Initialize(instance);
                instance.EvaluationRegulationTranslator = new DefaultTranslatorFactory<EvaluationRegulationTranslator>().Create();
                instance.EvaluationRegulationRepository = new EvaluationRegulationRepository.Factory().Create();
                instance.EvaluationResultModel = new DefaultModelFactory<EvaluationResultModel>().Create();
                instance.ResultVoiceRepository = new GenericRepository<ResultVoiceMapEntityListEntity>.Factory().Create();
            }
        }
    }
}
