using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     風船の色スプライトペアエンティティリスト
    /// </summary>
    public class BalloonColorSpritePairEntityList : ScriptableObjectGenericPairEntityList<BalloonColorSpritePairEntity>
    {
    }

    /// <summary>
    ///     風船の色スプライトペアエンティティ
    /// </summary>
    [Serializable]
    public class BalloonColorSpritePairEntity : GenericPairEntity<BalloonColor, Sprite>
    {
    }
}
