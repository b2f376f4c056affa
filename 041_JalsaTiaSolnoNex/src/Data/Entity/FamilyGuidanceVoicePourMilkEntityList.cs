using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// 家族ガイダンスボイス（牛乳詰め替え）エンティティリスト
    /// </summary>
    public class FamilyGuidanceVoicePourMilkEntityListEntity : ScriptableObjectGenericPairEntityList<FamilyGuidanceVoicePourMilkEntity>
    {
    }

    /// <summary>
    /// 家族ガイダンスボイス（牛乳詰め替え）エンティティ
    /// </summary>
    [Serializable]
    public class FamilyGuidanceVoicePourMilkEntity : GenericPairEntity<PersonType, AudioClip>
    {
    }
}
