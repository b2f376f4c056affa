/*
 * Read-only model pairing a level and a difficulty with the sprite that ButtonGame assigns to its
 * Image.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.Model
{
    public interface IButtonGameModel : IModel
    {
        GameLevel GameLevel { get; }
        int DifficultyLevel { get; }
        Sprite ButtonSprite { get; }
    }
}
