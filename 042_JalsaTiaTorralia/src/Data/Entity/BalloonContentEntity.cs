/*
 * Declares an editable record that pairs a balloon content type with a count and a GameObject,
 * along with a list type built on the CAFU ScriptableObject entity list base. The private
 * serialized fields are reachable only through getter-only properties.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     風船中身エンティティリスト
    /// </summary>
    public class BalloonContentEntityList : ScriptableObjectGenericEntityList<BalloonContentEntity>
    {
    }

    /// <summary>
    ///     風船中身エンティティ
    /// </summary>
    [Serializable]
    public class BalloonContentEntity : IGenericEntity
    {
        [SerializeField]
        private BalloonContentType contentType;

        /// <summary>
        /// No range check is applied, so any stored count, including zero or a negative value, is
        /// returned as is.
        /// </summary>
        [SerializeField]
        private int contentCount;

        [SerializeField]
        private GameObject contentObject;

        public BalloonContentType ContentType => contentType;

        public int ContentCount => contentCount;

        public GameObject ContentObject => contentObject;
    }
}
