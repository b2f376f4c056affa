/*
 * Tracks the jump-circle score in a reactive model, raises a reward target each time the score
 * reaches it, and keeps a stored best score through a repository. The factory wires the model and
 * three repositories before any method runs. IncreaseScore changes Score and RewardScore, and
 * subscribers see those changes through the two observable methods. UpdateBestScore sets a flag
 * that GetResultTimelineName reads, so it must run before the result name is asked for. Level,
 * result and star names all come from threshold tables searched with the current score.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using UniRx;
using JalsaTia.Torvivan.Data.Entity.ScriptableObject;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Model;
using JalsaTia.Torvivan.Domain.Repository;
using CAFU.Core.Domain.Model;
using CAFU.Generics.Data.DataStore;
using JalsaTia.Torvivan.Data.AssetReader.Resources;
using System.Linq;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class JumpCircleScoreUseCase : ISingletonUseCase
    {
        /// <summary>
        /// Ceiling for the score: IncreaseScore clamps every addition to it.
        /// </summary>
        private const int MAXIMUM_NUMBER = 999;
        JumpCircleScoreModel JumpCircleScoreModel { get; set; }
        JumpCircleScoreRepository JumpCircleScoreRepository { get; set; }
        IGenericRepository<LevelEntityList> LevelRepository { get; set; }
        IGenericRepository<ResultPairEntityList> ResultRepository { get; set; }

        public class Factory : DefaultUseCaseFactory<JumpCircleScoreUseCase>
        {
            protected override void Initialize(JumpCircleScoreUseCase instance)
            {
                base.Initialize(instance);
                instance.JumpCircleScoreModel = (new DefaultModelFactory<JumpCircleScoreModel>()).Create();
                instance.JumpCircleScoreRepository = (new JumpCircleScoreRepository.Factory()).Create();
                instance.LevelRepository = (new GenericRepository<LevelEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
                instance.ResultRepository = (new GenericRepository<ResultPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()).Create();
            }
        }

        public void IncreaseScore(JumpType jumpType)
        {
            var value = JumpCircleScoreModel.Score.Value;
            // A Skip adds two points and any other jump type adds one. For example, a score of 998
            // plus a Skip gives 1000, which the next line clamps to 999.
            value += (jumpType == JumpType.Skip) ? 2 : 1;
            value = Math.Min(value, MAXIMUM_NUMBER);
            JumpCircleScoreModel.Score.Value = value;

            // The target moves up by one threshold step per call, however far the score has passed
            // it. For example, with a target of 10, reaching 10 makes the target 10 plus
            // GetRewardThreshold().
            if (JumpCircleScoreModel.Score.Value >= JumpCircleScoreModel.RewardScore.Value)
            {
                JumpCircleScoreModel.RewardScore.Value += JumpCircleScoreModel.GetRewardThreshold();
            }
        }

        public void UpdateBestScore()
        {
            var score = GetScore();
            var bestScore = GetBestScore();

            if (score > bestScore)
            {
                // The new-record effect is flagged only when an earlier best existed. A first
                // score saved over a best of zero gets no effect.
                if (bestScore > 0)
                {
                    JumpCircleScoreModel.ShouldShowUpdateScoreEffect = true;
                }
                // The best score is saved only when it is strictly beaten, so a tie leaves it
                // unchanged.
                JumpCircleScoreRepository.SetBestScore(score);
            }
        }

        public IObservable<int> OnChangeScoreAsObservable()
        {
            return JumpCircleScoreModel.Score.AsObservable();
        }

        public IObservable<int> OnChangeRewardScoreAsObservable()
        {
            return JumpCircleScoreModel.RewardScore.AsObservable();
        }

        public int GetScore()
        {
            return JumpCircleScoreModel.Score.Value;
        }

        private int GetBestScore()
        {
            return JumpCircleScoreRepository.GetScoreEntity().BestScore;
        }

        /// <summary>
        /// A stored best of zero counts as no best yet, the same zero that UpdateBestScore checks
        /// before flagging the effect.
        /// </summary>
        public bool IsEmptyBestScore()
        {
            return JumpCircleScoreRepository.GetScoreEntity().BestScore == 0;
        }

        public LevelType GetLevel()
        {
            // Entries are sorted from the highest threshold down, and the first one the score
            // reaches wins. With thresholds 0, 10 and 20 and a score of 15, the entry at 10 is
            // chosen. If no threshold is at or below the score, First throws
            // InvalidOperationException.
            return LevelRepository.GetEntity().List.OrderByDescending(x => x.Value).Where(x => GetScore() >= x.Value).First().Key;
        }

        public JumpCircleResult GetResultTimelineName()
        {
            // The new-record flag set by UpdateBestScore takes priority over the score table.
            if (JumpCircleScoreModel.ShouldShowUpdateScoreEffect)
            {
                return JumpCircleResult.ResultNewRecord;
            }
            else
            {
                return ResultRepository.GetEntity().List.OrderByDescending(x => x.Key).Where(x => GetScore() >= x.Key).First().Value.ResultTimelineName;
            }
        }

        public JumpCircleResult GetStarTimelineName()
        {
            // This uses the same threshold lookup as the result name but ignores the new-record
            // flag, so the star name depends only on the score.
            return ResultRepository.GetEntity().List.OrderByDescending(x => x.Key).Where(x => GetScore() >= x.Key).First().Value.StarTimelineName;
        }
    }
}
