/*
 * Lists cloud entries in a ScriptableObject. Each entry pairs a cloud GameObject with an AudioClip
 * exposed as SE. Unlike the pair lists elsewhere, these entries carry no key.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Evreto.Data.Entity
{
	/// <summary>
	/// 雲用のエンティティ一覧を管理いするエンティティ
	/// </summary>
    public class CloudListEntity :
        ScriptableObjectGenericEntityList<CloudEntity>
    {
    }

	/// <summary>
	/// 雲用のエンティティ
	/// </summary>
    [Serializable]
    public class CloudEntity :
        GenericEntity,
        ICloudEntity
    {
        [SerializeField]
        GameObject cloud;

		[SerializeField]
        AudioClip se;

        /// <summary>
        /// Getters return null for references left empty in the Inspector, and setters replace them
        /// without checks.
        /// </summary>
        public GameObject Cloud
		{
			get
			{
				return this.cloud;
			}
			set
			{
				this.cloud = value;
			}
		}

        public AudioClip SE
		{
			get
			{
				return this.se;
			}
			set
			{
				this.se = value;
			}
		}
    }
}
