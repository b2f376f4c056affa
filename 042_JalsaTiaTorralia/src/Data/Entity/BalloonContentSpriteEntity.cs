/*
 * Holds one sprite tagged with a game level, along with a list type over these entries. Unity
 * serializes the private fields, and code reads them through getter-only properties.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     風船中身スプライトエンティティリスト
    /// </summary>
    public class BalloonContentSpriteEntityList : ScriptableObjectGenericEntityList<BalloonContentSpriteEntity>
    {
    }

    /// <summary>
    ///     風船中身スプライトエンティティ
    /// </summary>
    [Serializable]
    public class BalloonContentSpriteEntity : GenericEntity
    {
        /// <summary>
        /// Nothing here stops two entries in the list from sharing the same level.
        /// </summary>
        [SerializeField]
        private GameLevel gameLevel;

        [SerializeField]
        private Sprite sprite;

        public GameLevel GameLevel => gameLevel;

        public Sprite Sprite => sprite;
    }
}
