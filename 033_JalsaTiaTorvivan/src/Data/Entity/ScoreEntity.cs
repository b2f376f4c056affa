/*
 * Holds a best score value. The constructor fixes it, and a getter with no setter exposes it.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// スコアエンティティ.
    /// </summary>
    public class ScoreEntity : IScoreEntity
    {
        public ScoreEntity(int bestScore)
        {
            BestScore = bestScore;
        }

        /// <summary>
        /// ベストスコア.
        /// </summary>
        public int BestScore { get; }
    }
}
