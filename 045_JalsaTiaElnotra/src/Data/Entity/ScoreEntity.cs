/*
 * Immutable record that holds a score value together with two digit sprites. All three are set
 * once in the constructor and are read through get-only properties.
 */
using UnityEngine;
using CAFU.Core.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// スコアエンティティ
    /// </summary>
    public class ScoreEntity : IScoreEntity
    {
        /// <summary>
        /// スコアエンティティ
        /// </summary>
        /// <param name="score">スコア</param>
        /// <param name="digit2">2桁</param>
        /// <param name="digit1">1桁</param>
        public ScoreEntity(int score, Sprite digit2, Sprite digit1)
        {
            // The score is stored as given, and nothing here ties it to the two sprites passed
            // with it.
            Score       = score;
            Digit2Image = digit2;
            Digit1Image = digit1;
        }

        /// <summary>スコア</summary>
        public int Score { get; }

        /// <summary>2桁画像</summary>
        public Sprite Digit2Image { get; }

        /// <summary>1桁画像</summary>
        public Sprite Digit1Image { get; }
    }
}
