/*
 * Serializable pair of a StarType key and a Sprite, one entry of StarImagePairListEntity.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UnityEngine;

namespace Data.Entity
{
    [Serializable]
    public class StarImagePair : GenericPairEntity<StarType, Sprite>
    {
    }
}
