/*
 * Maps each ZiplocItemType to a Setting that refers to a ZiplocItemEntity asset, with a
 * ScriptableObject list type for the pairs. Getting an item type's sprites takes two steps: the
 * pair's Setting gives the ZiplocItemEntity, and its Sprites property gives the array.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ジップロックアイテムタイプエンティティクラス
    /// </summary>
    [System.Serializable]
    public class ZiplocItemTypeEntity : GenericPairEntity<ZiplocItemType, ZiplocItemTypeEntity.Setting>
    {
        /// <summary>
        /// ジップロックアイテムタイプ設定エンティティクラス
        /// </summary>
        [System.Serializable]
        public class Setting
        {
            /// <summary>
            /// ジップロックアイテムエンティティ
            /// </summary>
            [SerializeField]
            ZiplocItemEntity ziplocItemEntity;

            /// <summary>
            /// ジップロックアイテムエンティティ
            /// </summary>
            public ZiplocItemEntity ZiplocItemEntity
            {
                get
                {
                    // A reference to a separate asset, null if unassigned and shared by every
                    // entry that points at the same asset.
                    return this.ziplocItemEntity;
                }
            }
        }
    }

    /// <summary>
    /// ジップロックアイテムタイプエンティティリストクラス
    /// </summary>
    public class ZiplocItemTypeEntityList : ScriptableObjectGenericPairEntityList<ZiplocItemTypeEntity>
    {
    }
}
