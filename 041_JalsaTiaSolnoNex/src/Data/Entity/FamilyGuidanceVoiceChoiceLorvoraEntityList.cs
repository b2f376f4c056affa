using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// 家族ガイダンスボイス（シスコーン選択）エンティティリスト
    /// </summary>
    public class FamilyGuidanceVoiceChoiceLorvoraEntityListEntity : ScriptableObjectGenericPairEntityList<FamilyGuidanceVoiceChoiceLorvoraEntity>
    {
    }

    /// <summary>
    /// 家族ガイダンスボイス（シスコーン選択）エンティティ
    /// </summary>
    [Serializable]
    public class FamilyGuidanceVoiceChoiceLorvoraEntity : GenericPairEntity<PersonType, AudioClip>
    {
    }
}
