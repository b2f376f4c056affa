/*
 * ScriptableObject list pairing each PersonType with a Sprite. The serializable pair type it holds
 * is declared below.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class FamilyIconAimImageEntityList : ScriptableObjectGenericPairEntityList<FamilyIconAimImageEntity>
    {
    }

    [Serializable]
    public class FamilyIconAimImageEntity : GenericPairEntity<PersonType, Sprite>
    {
    }
}
