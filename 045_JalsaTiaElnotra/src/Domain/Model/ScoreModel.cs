using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// スコアモデル
    /// </summary>
    public class ScoreModel : IScoreModel
    {
        /// <summary>
        /// スコアモデル
        /// </summary>
        /// <param name="score">スコア</param>
        /// <param name="digit2">２桁</param>
        /// <param name="digit1">１桁</param>
        public ScoreModel(int score, Sprite digit2, Sprite digit1)
        {
            // Score can be changed later, but the digit sprites are fixed at construction, so
            // changing Score alone does not change the images.
            Score      = score;
            Digit2Image = digit2;
            Digit1Image = digit1;
        }

        /// <summary>スコア</summary>
        public int Score { get; set; }

        /// <summary>２桁</summary>
        public Sprite Digit2Image { get; }

        /// <summary>１桁</summary>
        public Sprite Digit1Image { get; }
    }
}
