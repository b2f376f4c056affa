/*
 * Declares the serializable entry that pairs a DishType with a Settings object holding that dish's
 * sprite array, plus a ScriptableObject list type for such pairs. Unity serialization writes the
 * sprites into the private field, and code only reads them through DishSprites.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// 料理画像エンティティクラス
    /// </summary>
    [System.Serializable]
    public class DishImageEntity : GenericPairEntity<DishType, DishImageEntity.Settings>
    {
        /// <summary>
        /// 料理画像設定エンティティクラス
        /// </summary>
        [System.Serializable]
        public class Settings
        {
            /// <summary>
            /// 料理画像配列
            /// </summary>
            [SerializeField]
            Sprite[] dishSprites;

            /// <summary>
            /// 料理画像配列
            /// </summary>
            public Sprite[] DishSprites
            {
                get
                {
                    // Returns the serialized array itself rather than a copy, so element writes by
                    // a caller change this entry.
                    return this.dishSprites;
                }
            }
        }
    }

    /// <summary>
    /// 料理画像エンティティのリストクラス
    /// </summary>
    public class DishImageEntityList : ScriptableObjectGenericPairEntityList<DishImageEntity>
    {
    }
}
