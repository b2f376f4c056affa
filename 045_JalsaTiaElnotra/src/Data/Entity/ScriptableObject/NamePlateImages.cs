/*
 * ScriptableObject asset that holds one serialized NamePlateImageEntity from the
 * JalsaTia.NamePlatero namespace and exposes it as INamePlateImageEntity.
 */
using JalsaTia.NamePlatero.Data.Entity;
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.Entity.ScriptableObject
{
    /// <summary>
    /// ネームプレート画像リポジトリ
    /// </summary>
    public class NamePlateImages : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Filled in through the Inspector as part of the asset; the getter returns this same
        /// object, not a copy.
        /// </summary>
        [SerializeField] private NamePlateImageEntity namePlateImageEntity;

        /// <summary>
        /// ネームプレート画像エンティティ
        /// </summary>
        public INamePlateImageEntity NamePlateImageEntity => namePlateImageEntity;
    }
}
