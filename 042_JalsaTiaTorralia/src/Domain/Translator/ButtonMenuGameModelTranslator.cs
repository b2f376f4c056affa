/*
 * Converts a serialized ButtonMenuGameEntity into an immutable ButtonGameModel by copying its game
 * level, difficulty level and sprite one to one.
 */
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;

namespace JalsaTia.Torralia.Domain.Translator
{
    /// <summary>
    ///     ボタンゲームモデル変換機
    /// </summary>
    public class ButtonMenuGameModelTranslator : IButtonMenuGameModelTranslator
    {
        public IButtonGameModel Translate(ButtonMenuGameEntity entity)
        {
            return new ButtonGameModel(entity.GameLevel, entity.DifficultyLevel, entity.ButtonSprite);
        }
    }
}
