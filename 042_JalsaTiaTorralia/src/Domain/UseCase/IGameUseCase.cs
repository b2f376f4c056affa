/*
 * Singleton contract holding the selected game level and difficulty as read-write state, plus a
 * plate sprite getter.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IGameUseCase : ISingletonUseCase, ISingleton
    {
        GameLevel GameLevel { set; get; }
        int DifficultyLevel { set; get; }
        Sprite GetPlateSprite();
    }
}
