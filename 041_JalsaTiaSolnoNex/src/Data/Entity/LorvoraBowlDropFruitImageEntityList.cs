/*
 * ScriptableObject list pairing each FlakeType with a Sprite. Its element type is declared below
 * under the name DropFruitLorvoraInBowlImageEntity.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class LorvoraBowlDropFruitImageEntityList
        : ScriptableObjectGenericPairEntityList<DropFruitLorvoraInBowlImageEntity>
    {
    }

    [Serializable]
    public class DropFruitLorvoraInBowlImageEntity : GenericPairEntity<FlakeType, Sprite>
    {
    }
}
