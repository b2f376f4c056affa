/*
 * Contract that returns the menu button model for one game level and difficulty level pair.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Domain.Model;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IButtonGameUseCase : IUseCase
    {
        IButtonGameModel GetButtonMenuGameModel(GameLevel gameLevel, int difficultyLevel);
    }
}
