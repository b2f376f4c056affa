/*
 * Describes the service requests. A ScriptableObject list pairs each ServiceType with a
 * ServiceRequestEntity that holds the same ServiceType, a GenerationType, a balloon sprite and an
 * item sprite. The alias pins GenerationType to the Common.Avatar enum even though two enumerate
 * namespaces are imported.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;
using UnityEngine.Serialization;
using GenerationType = JalsaTia.Common.Avatar.Application.Enumerate.GenerationType;

namespace JalsaTia.Evreto.Data.Entity
{
    /// <summary>
    /// サービスリクエストのエンティティ一覧を管理するエンティティ
    /// </summary>
    public class ServiceRequestListEntity :
        ScriptableObjectGenericPairEntityList<ServiceRequestPairEntity>
    {
    }

    /// <summary>
    /// Datastoreの一覧を管理するエンティティ
    /// </summary>
    [Serializable]
    public class ServiceRequestPairEntity :
		GenericPairEntity<ServiceType, ServiceRequestEntity>
    {
    }

    /// <summary>
    /// サービスリクエストのエンティティ
    /// </summary>
    [Serializable]
    public class ServiceRequestEntity :
        GenericEntity,
        IServiceRequestEntity
    {
        /// <summary>
        /// Duplicates the pair key, and nothing here ties the two together, so change them as a
        /// pair in the asset.
        /// </summary>
        [SerializeField]
        ServiceType serviceType;

        /// <summary>
        /// Resolved through the alias above to the Common.Avatar enumerate type.
        /// </summary>
        [SerializeField]
        GenerationType generationType;

        /// <summary>
        /// The balloon and item sprites are independent references. Either one reads as null when
        /// left unassigned.
        /// </summary>
        [SerializeField]
        Sprite balloonSprite;

        [SerializeField]
        Sprite itemSprite;

        /// <summary>
        /// This and the following properties read and write their fields directly, with no
        /// validation on enum values or null sprites.
        /// </summary>
        public ServiceType ServiceType
        {
            get
            {
                return this.serviceType;
            }
            set
            {
                this.serviceType = value;
            }
        }

        public GenerationType GenerationType
        {
            get
            {
                return this.generationType;
            }
            set
            {
                this.generationType = value;
            }
        }

        public Sprite BalloonSprite
        {
            get
            {
                return this.balloonSprite;
            }
            set
            {
                this.balloonSprite = value;
            }
        }

        public Sprite ItemSprite
        {
            get
            {
                return this.itemSprite;
            }
            set
            {
                this.itemSprite = value;
            }
        }
    }
}
