/*
 * Three types nest here: a list of pairs, a pair that maps a GameLevel to a background entity, and
 * that entity, which wraps one Texture. The list holds the pairs, and each pair holds one wrapper.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     ゲーム背景テクスチャペアエンティティリスト
    /// </summary>
    public class GameBackgroundTexturePairEntityList : ScriptableObjectGenericPairEntityList<GameBackgroundTexturePairEntity>
    {
    }

    /// <summary>
    ///     ゲームレベルテクスチャペアエンティティ
    /// </summary>
    [Serializable]
    public class GameBackgroundTexturePairEntity : GenericPairEntity<Application.Enumerate.GameLevel, GameBackgroundTextureEntity>
    {
    }

    /// <summary>
    ///     ゲームレベルテクスチャエンティティ
    /// </summary>
    [Serializable]
    public class GameBackgroundTextureEntity : GenericEntity
    {
        /// <summary>
        /// The pair's value is this wrapper rather than the texture itself, so callers reach the
        /// texture through one more property, Texture.
        /// </summary>
        [SerializeField]
        private Texture texture;

        public Texture Texture => texture;
    }
}
