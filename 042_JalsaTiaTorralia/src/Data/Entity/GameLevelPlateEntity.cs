/*
 * Stores a plate sprite tagged with a game level and a difficulty level, along with a list type
 * over these entries. The serialized private fields are exposed through getter-only properties.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     ゲームレベル皿エンティティリスト
    /// </summary>
    public class GameLevelPlateEntityList : ScriptableObjectGenericEntityList<GameLevelPlateEntity>
    {
    }

    /// <summary>
    ///     ゲームレベル皿エンティティ
    /// </summary>
    [Serializable]
    public class GameLevelPlateEntity : GenericEntity
    {
        [SerializeField]
        private GameLevel gameLevel;

        /// <summary>
        /// The difficulty is an unchecked int, and nothing here ensures that each level and
        /// difficulty pair appears only once.
        /// </summary>
        [SerializeField]
        private int difficultyLevel;

        [SerializeField]
        private Sprite plateSprite;

        public GameLevel GameLevel => gameLevel;

        public int DifficultyLevel => difficultyLevel;

        public Sprite PlateSprite => plateSprite;
    }
}
