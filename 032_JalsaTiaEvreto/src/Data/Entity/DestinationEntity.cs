/*
 * Describes the destinations. A ScriptableObject list pairs each DestinationType with a
 * DestinationEntity that holds the type again, a Sprite, a Color and an AudioClip for the name.
 * The properties read and write the serialized fields with no checks.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// 目的地コードのリストを管理するエンティティ
    /// </summary>
    public class DestinationListEntity :
        ScriptableObjectGenericPairEntityList<DestinationPairEntity>
    {
    }

    /// <summary>
    /// Datastoreの一覧を管理するエンティティ
    /// </summary>
    [Serializable]
    public class DestinationPairEntity :
		GenericPairEntity<DestinationType, DestinationEntity>
    {
    }

    /// <summary>
    /// 目的地のエンティティ
    /// </summary>
    [Serializable]
    public class DestinationEntity :
        GenericEntity,
        IDestinationEntity
    {
        /// <summary>
        /// Repeats the pair key and is not tied to it, so edit both together.
        /// </summary>
        [SerializeField]
        DestinationType type;

        [SerializeField]
        Sprite image;

        /// <summary>
        /// A UnityEngine.Color that is never set in the asset stays at all-zero channels, which is
        /// fully transparent black.
        /// </summary>
        [SerializeField]
        Color color;

        /// <summary>
        /// Clip for the destination's name. It is null when none was assigned.
        /// </summary>
        [SerializeField]
        AudioClip nameVoice;

        /// <summary>
        /// Each property below returns or replaces its serialized field as is.
        /// </summary>
        public DestinationType Type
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

        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                this.color = value;
            }
        }

        public AudioClip NameVoice
        {
            get
            {
                return nameVoice;
            }
            set
            {
                this.nameVoice = value;
            }
        }
    }
}
