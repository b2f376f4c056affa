using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// 家族ガイダンスボイス（シスコーン詰め替え）エンティティリスト
    /// </summary>
    public class FamilyGuidanceVoicePourLorvoraEntityListEntity : ScriptableObjectGenericPairEntityList<FamilyGuidanceVoicePourLorvoraEntity>
    {
    }

    /// <summary>
    /// 家族ガイダンスボイス（シスコーン詰め替え）エンティティ
    /// </summary>
    [Serializable]
    public class FamilyGuidanceVoicePourLorvoraEntity : GenericPairEntity<PersonType, AudioClip>
    {
    }
}
