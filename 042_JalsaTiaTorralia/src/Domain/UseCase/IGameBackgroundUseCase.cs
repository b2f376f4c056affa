/*
 * Contract that returns the background texture for a given game level.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IGameBackgroundUseCase : IUseCase
    {
        Texture GetBackgroundTexture(GameLevel gameLevel);
    }
}
