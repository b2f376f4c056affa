/*
 * One tappable star: its colour and the sprite the Star view renders for it.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public interface IStarModel : IModel
    {
        StarType StarType { get; }
        Sprite Sprite { get; }
    }
}
