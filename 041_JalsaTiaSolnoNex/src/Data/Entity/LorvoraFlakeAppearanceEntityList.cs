/*
 * ScriptableObject list that maps each LorvoraType to an Appearance value, which combines a
 * FlakeType with a flake Color.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolnoNex.Data.Entity
{
    public class LorvoraFlakeAppearanceEntityList : ScriptableObjectGenericPairEntityList<LorvoraFlakeAppearanceEntity>
    {
    }

    /// <summary>
    /// シスコーンと見た目（フレークと色）の紐づけエンティティ
    /// </summary>
    [Serializable]
    public class LorvoraFlakeAppearanceEntity : GenericPairEntity<LorvoraType, LorvoraFlakeAppearanceEntity.Appearance>
    {
        /// <summary>
        /// This struct is serialized inline in each pair, so the Inspector edits the flake type and
        /// colour together. Its fields stay private and are read only through the getters.
        /// </summary>
        [Serializable]
        public struct Appearance
        {
            [SerializeField] private FlakeType flakeType;
            [SerializeField] private Color flakeColor;

            public FlakeType FlakeType => flakeType;
            public Color FlakeColor => flakeColor;
        }
    }
}
