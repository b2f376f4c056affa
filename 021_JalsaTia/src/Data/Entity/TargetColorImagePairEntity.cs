/*
 * Serializable StarType-to-Sprite pair. It is one entry of TargetColorImagePairListEntity and
 * gives the sprite for the chosen target.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UnityEngine;

namespace Data.Entity
{
    [Serializable]
    public class TargetColorImagePairEntity : GenericPairEntity<StarType, Sprite>
    {
    }
}
