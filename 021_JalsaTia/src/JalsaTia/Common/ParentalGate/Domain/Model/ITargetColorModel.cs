/*
 * The target colour and the sprite the ParentalGate view shows for it in its target image.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public interface ITargetColorModel : IModel
    {
        StarType StarType { get; }
        Sprite Sprite { get; }
    }
}
