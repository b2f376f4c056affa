/*
 * Links a game level to a balloon content type, along with a list type over these entries. Both
 * values come from serialized private fields and are read through getter-only properties.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     ゲームレベル風船風船中身タイプエンティティリスト
    /// </summary>
    public class GameLevelBalloonContentTypeEntityList : ScriptableObjectGenericEntityList<GameLevelBalloonContentTypeEntity>
    {
    }

    /// <summary>
    ///     ゲームレベル風船風船中身タイプエンティティ
    /// </summary>
    [Serializable]
    public class GameLevelBalloonContentTypeEntity : GenericEntity
    {
        [SerializeField]
        private GameLevel gameLevel;

        /// <summary>
        /// A level may appear in several entries with different content types, and nothing here
        /// prevents this or removes duplicates.
        /// </summary>
        [SerializeField]
        private BalloonContentType balloonContentType;

        public GameLevel GameLevel => gameLevel;

        public BalloonContentType BalloonContentType => balloonContentType;
    }
}
