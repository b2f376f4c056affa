/*
 * An immutable model of a menu game button that holds a game level, a difficulty level and a
 * sprite. ButtonMenuGameModelTranslator fills it from a ButtonMenuGameEntity.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.Model
{
    /// <summary>
    ///     ボタンゲームモデル
    /// </summary>
    public class ButtonGameModel : IButtonGameModel
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public ButtonGameModel(GameLevel gameLevel, int difficultyLevel, Sprite buttonSprite)
        {
            GameLevel = gameLevel;
            DifficultyLevel = difficultyLevel;
            // The sprite reference is stored as given, so a null sprite passes through unchanged.
            ButtonSprite = buttonSprite;
        }

        public GameLevel GameLevel { get; }

        public int DifficultyLevel { get; }

        public Sprite ButtonSprite { get; }
    }
}
