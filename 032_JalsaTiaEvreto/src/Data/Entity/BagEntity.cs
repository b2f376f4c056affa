/*
 * Describes the bags. A ScriptableObject list pairs each BagType with a BagEntity that holds the
 * type again, a BagStyle, a Sprite and a prefab. The entity's properties read and write the
 * serialized fields directly.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// Asset-level list; each entry pairs a BagType key with its BagEntity.
    /// </summary>
    public class BagListEntity :
        ScriptableObjectGenericPairEntityList<BagPairEntity>
    {
    }

    /// <summary>
    /// Datastoreの一覧を管理するエンティティ
    /// </summary>
    [Serializable]
    public class BagPairEntity:
		GenericPairEntity<BagType, BagEntity>
    {
    }

    /// <summary>
    /// 荷物のエンティティ
    /// </summary>
    [Serializable]
    public class BagEntity :
        GenericEntity,
        IBagEntity
    {
        /// <summary>
        /// Repeats the pair key, and nothing here keeps the two equal, so edit them together.
        /// </summary>
        [SerializeField]
        BagType type;

        /// <summary>
        /// BagStyleListEntity maps each BagStyle value to its own GameObject, separate from this
        /// entry's prefab.
        /// </summary>
        [SerializeField]
        BagStyle style;

        /// <summary>
        /// The image and the prefab are independent references. Either one returns null if left
        /// unassigned.
        /// </summary>
        [SerializeField]
        Sprite image;

        [SerializeField]
        GameObject prefab;

        public BagType Type
        {
            get
            {
                return type;
            }
            set
            {
                this.type = value;
            }
        }

        public BagStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                this.style = value;
            }
        }
        public Sprite Image
        {
            get
            {
                return image;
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
