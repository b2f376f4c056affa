/*
 * Describes the collectable items. A ScriptableObject list pairs each CollectItemType with a
 * CollectItemEntity that holds the type again, a Sprite and a prefab. Its properties pass straight
 * through to the serialized fields.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// 拾得物のエンティティ一覧を管理するエンティティ
    /// </summary>
    public class CollectItemListEntity :
        ScriptableObjectGenericPairEntityList<CollectItemPairEntity>
    {
    }

    /// <summary>
    /// Datastoreの一覧を管理するエンティティ
    /// </summary>
    [Serializable]
    public class CollectItemPairEntity :
		GenericPairEntity<CollectItemType, CollectItemEntity>
    {
    }

    /// <summary>
    /// 拾得物のエンティティ
    /// </summary>
    [Serializable]
    public class CollectItemEntity :
        GenericEntity,
        ICollectItemEntity
    {
        /// <summary>
        /// Duplicates the pair key, and nothing here keeps the two equal, so change both together
        /// in the asset.
        /// </summary>
        [SerializeField]
        CollectItemType type;

        /// <summary>
        /// The image and the prefab are separate references. Either one reads as null when left
        /// unassigned.
        /// </summary>
        [SerializeField]
        Sprite image;

        [SerializeField]
        GameObject prefab;

        /// <summary>
        /// None of these setters validate, so any enum value or null reference is stored as given.
        /// </summary>
        public CollectItemType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public Sprite Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        public GameObject Prefab
        {
            get
            {
                return prefab;
            }
            set
            {
                this.prefab = value;
            }
        }
    }
}
