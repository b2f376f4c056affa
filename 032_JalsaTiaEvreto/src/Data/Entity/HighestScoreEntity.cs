/*
 * Holds the best score. JsonUtility writes the private score field, so a saved file reads like
 * {"score":120}. When no file exists, HighestScoreDataStore returns 0.
 */
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// ハンドリング時の最高スコアのエンティティ
    /// </summary>
    public class HighestScoreEntity : IHighestScoreEntity
    {
        /// <summary>
        /// スコア
        /// </summary>
        [SerializeField]
        int score;

        public int Score
        {
            get
            {
                return this.score;
            }
            set
            {
                this.score = value;
            }
        }
    }
}
