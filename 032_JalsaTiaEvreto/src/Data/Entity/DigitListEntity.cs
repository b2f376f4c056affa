/*
 * Maps int keys to Sprite values in a ScriptableObject asset. It has the same shape as
 * BlackDigitListEntity but is a separate type.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// Datastoreの一覧を管理するエンティティ
    /// </summary>
    public class DigitList:
        ScriptableObjectGenericPairEntityList<Digit>
    {
    }

    [Serializable]
    public class Digit:
        GenericPairEntity<int, Sprite>
    {
    }
}
