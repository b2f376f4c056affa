/*
 * Contract that returns a character sprite chosen by level, difficulty and a Normal, Smile or
 * Gloom state.
 */
using UnityEngine;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface ICharacterUseCase : IUseCase
    {
        Sprite GetSprite(GameLevel gameLevel, int difficultyLevel, CharacterState state);
    }
}
