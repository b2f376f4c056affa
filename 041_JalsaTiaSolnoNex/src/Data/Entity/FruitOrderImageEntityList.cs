/*
 * ScriptableObject list pairing each FruitType with a Sprite. The serializable pair type it holds
 * is declared below.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class FruitOrderImageEntityList : ScriptableObjectGenericPairEntityList<FruitOrderImageEntity>
    {
    }

    [Serializable]
    public class FruitOrderImageEntity : GenericPairEntity<FruitType, Sprite>
    {
    }
}
