/*
 * Returns the difficulty stored under the kick-shoe selected-difficulty key through the
 * presenter's DifficultyKeyValueUseCase.
 */
using JalsaTia.Torvivan.Domain.Constants;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Data.Entity;

namespace JalsaTia.Torvivan.Presentation.Presenter.Common
{
    public static class IDifficultyKvsAccessibleExtension
    {
        public static int GetDifficulty(this IDifficultyKvsAccessible presenter)
        {
            var key = Constants.SELECTED_DIFFICULTY_SAVE_KEY_KICK_SHOE;
            var entity = presenter.DifficultyKeyValueUseCase.GetEntity<DifficultyEntity>(key);
            // If no entity is found under that key, the value 2 is returned instead.
            return entity?.Difficulty ?? 2;
        }
    }
}
