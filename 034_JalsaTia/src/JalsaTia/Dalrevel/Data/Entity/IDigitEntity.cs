/*
 * Entity pairing an integer Number with a SerifImage sprite.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    public interface IDigitEntity : IEntity
    {
        int Number { get; set; }

        Sprite SerifImage { get; set; }
    }
}
