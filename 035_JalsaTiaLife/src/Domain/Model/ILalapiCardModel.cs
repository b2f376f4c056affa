/*
 * Pairs a card's index with its sprite, as returned by ILalapiCardUseCase.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Life.Domain.Model
{
    public interface ILalapiCardModel :
        IModel
    {
        int Index { get; }
        Sprite Image { get; }
    }
}
