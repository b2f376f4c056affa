using CAFU.Generics.Data.Entity;
using UnityEngine;
using System;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// シスコーンの梱包画像エンティティリスト
    /// </summary>
    public class LorvoraPackageRealImageEntityList : ScriptableObjectGenericPairEntityList<LorvoraPackageRealImageEntity>
    {
    }

    /// <summary>
    /// シスコーンの梱包画像エンティティ
    /// </summary>
    [Serializable]
    public class LorvoraPackageRealImageEntity : GenericPairEntity<LorvoraType, Sprite>
    {
    }
}
