/*
 * Wraps one stamp Sprite in a serializable entity with a getter-only Sprite property, along with a
 * list type that collects these sprites.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     スタンプスプライトエンティティリスト
    /// </summary>
    public class StampSpriteEntityList : ScriptableObjectGenericEntityList<StampSpriteEntity>
    {
    }

    /// <summary>
    ///     スタンプスプライトエンティティ
    /// </summary>
    [Serializable]
    public class StampSpriteEntity : GenericEntity
    {
        [SerializeField]
        private Sprite sprite;

        public Sprite Sprite => sprite;
    }
}
