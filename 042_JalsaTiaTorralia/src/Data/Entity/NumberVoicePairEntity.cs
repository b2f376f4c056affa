using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     数字音声ペアエンティティリスト
    /// </summary>
    public class NumberVoicePairEntityList : ScriptableObjectGenericPairEntityList<NumberVoicePairEntity>
    {
    }

    /// <summary>
    ///     数字音声ペアエンティティ
    /// </summary>
    [Serializable]
    public class NumberVoicePairEntity : GenericPairEntity<int, AudioClip>
    {
    }
}
