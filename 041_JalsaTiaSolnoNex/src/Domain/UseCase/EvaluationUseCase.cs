/*
 * Holds a star rating per scene and turns the ratings into a point total and a matching result
 * voice, and separately loads the rating rules for one scene. The Factory sets the translator,
 * regulation repository, result model and voice repository. The regulation model stays unset until
 * LoadEvaluationRegulation runs, so GetRegulationMap needs that call first.
 */
using System.Linq;
using JalsaTia.SolnoNex.Domain.Enumerates;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using JalsaTia.SolnoNex.Domain.Translator;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Repository;
using CAFU.Core.Domain.Model;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolnoNex.Data.Entity;
using UnityEngine;
using System.Collections.Generic;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class EvaluationUseCase : ISingletonUseCase
    {
        #region Generated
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

        #endregion
        #region Private プロパティ
        private IEvaluationResultModel EvaluationResultModel { get; set; }
        private IEvaluationRegulationModel EvaluationRegulationModel { get; set; }
        private EvaluationRegulationTranslator EvaluationRegulationTranslator { get; set; }
        private EvaluationRegulationRepository EvaluationRegulationRepository { get; set; }
        private IGenericRepository<ResultVoiceMapEntityListEntity> ResultVoiceRepository { get; set; }
        #endregion

        #region 結果表示Viewに必要なデータ取得
        // 指定されたSceneNameの評価(StarType)を返す
        public StarType GetStar(SceneName sceneName)
        {
            return EvaluationResultModel.ResultMap[sceneName];
        }
        // 指定されたSceneNameの評価(StarType)を再セットする
        public void SetStar(SceneName sceneName, StarType starType)
        {
            // With no result model, the new star is dropped without error.
            if (EvaluationResultModel == null)
            { return; }

            EvaluationResultModel.ResultMap[sceneName] = starType;
        }
        // 最終的な結果を返す
        public int GetResultSummary()
        {
            // Sums the points of every stored star. For example, scenes rated at 3, 2 and 1 points
            // give 6, and an empty map gives 0.
            return EvaluationResultModel.ResultMap.Values.Select(x => x.GetPoint()).Sum();
        }
        // 結果に応じた音声を返す
        public AudioClip GetResultVoice()
        {
            // Takes the first voice entry whose inclusive From..To range contains the total, so
            // overlapping ranges resolve to the earliest entry. First throws
            // InvalidOperationException when no range fits.
            return ResultVoiceRepository.GetEntity().List.First(x => x.From <= GetResultSummary() && GetResultSummary() <= x.To).VoiceAudioClip;
        }
        #endregion

        #region 評価基準ビュー生成に必要な情報取得
        // 指定されたシーン名から評価情報をロードする
        public void LoadEvaluationRegulation(SceneName sceneName)
        {
            // Replaces any regulation loaded before, so only the most recently loaded scene's
            // rules are held.
            EvaluationRegulationModel = EvaluationRegulationTranslator.Translate(EvaluationRegulationRepository.GetEvaluationRegulationEntity(sceneName));
        }
        // ロードされている評価情報を取得する
        public Dictionary<int, StarType> GetRegulationMap()
        {
            return EvaluationRegulationModel.RegulationMap;
        }
        #endregion

    }
}
