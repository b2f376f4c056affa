using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// シスコーンのフレークパーティクル画像エンティティリスト
    /// </summary>
    public class LorvoraFlakeParticleImageEntityList : ScriptableObjectGenericPairEntityList<LorvoraFlakeParticleImageEntity>
    {
    }

    /// <summary>
    /// シスコーンのフレークパーティクル画像エンティティ
    /// </summary>
    [Serializable]
    public class LorvoraFlakeParticleImageEntity : GenericPairEntity<LorvoraType, Texture>
    {
    }
}
