using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    /// <summary>
    /// シスコーンの梱包歪み画像エンティティリスト
    /// </summary>
    public class LorvoraPackageDeformationImageEntityList : ScriptableObjectGenericPairEntityList<LorvoraPackageDeformationImageEntity>
    {
    }

    /// <summary>
    /// シスコーンの梱包歪み画像エンティティ
    /// </summary>
    [Serializable]
    public class LorvoraPackageDeformationImageEntity : GenericPairEntity<LorvoraType, Sprite>
    {
    }
}
