/*
 * Maps int keys to Sprite values in a ScriptableObject list. It has the same shape as DigitList
 * but is a separate asset type.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// Datastoreの一覧を管理するエンティティ
    /// </summary>
    public class BlackDigitListEntity:
        ScriptableObjectGenericPairEntityList<BlackDigitEntity>
    {
    }

    [Serializable]
    public class BlackDigitEntity:
        GenericPairEntity<int, Sprite>
    {
    }
}
