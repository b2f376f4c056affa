/*
 * Stores a sprite tagged with a game level, a difficulty level and a character state, along with a
 * list type over these entries. All four values are serialized private fields with getter-only
 * properties.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     文字エンティティリスト
    /// </summary>
    public class CharacterEntityList : ScriptableObjectGenericEntityList<CharacterEntity>
    {
    }

    /// <summary>
    ///     文字エンティティ
    /// </summary>
    [Serializable]
    public class CharacterEntity : GenericEntity
    {
        [SerializeField]
        private GameLevel gameLevel;

        [SerializeField]
        private int difficultyLevel;

        /// <summary>
        /// Game level, difficulty and state are independent fields, and nothing here checks that a
        /// combination appears only once in the list.
        /// </summary>
        [SerializeField]
        private CharacterState characterState;

        [SerializeField]
        private Sprite sprite;

        public GameLevel GameLevel => gameLevel;

        public int DifficultyLevel => difficultyLevel;

        public CharacterState CharacterState => characterState;

        public Sprite Sprite => sprite;
    }
}
