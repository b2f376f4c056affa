/*
 * Maps a BBCreamType to a Sprite, with the list keeping the pairs in a ScriptableObject asset;
 * BaseMakeEntity stores a value of the same key type.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class BBCreamEntityList : ScriptableObjectGenericPairEntityList<BBCreamPairEntity>
    {}

    [Serializable]
    public class BBCreamPairEntity : GenericPairEntity<BBCreamType, Sprite>
    {}
}
