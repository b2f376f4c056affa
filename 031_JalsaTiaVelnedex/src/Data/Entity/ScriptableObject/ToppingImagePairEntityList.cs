/*
 * Declares a serialized list asset of pairs, each mapping a ToppingType key to the
 * ToppingImageEntity that holds its images and voice.
 */
using System;
using UnityEngine;

using JalsaTia.Velnedex.Domain.Enumerates;

using CAFU.Generics.Data.Entity;

namespace JalsaTia.Velnedex.Data.Entity.ScriptableObject
{
    public class ToppingImagePairEntityList : ScriptableObjectGenericPairEntityList<ToppingImagePairEntity>
    {
    }

    [Serializable]
    public class ToppingImagePairEntity : GenericPairEntity<ToppingType, ToppingImageEntity>
    {
    }
}
