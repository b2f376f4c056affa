/*
 * A single ScriptableObject-based entity that stores one balloon item GameObject and exposes it
 * read-only through BalloonItemObject.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     風船アイテムエンティティ
    /// </summary>
    public class BalloonItemEntity : ScriptableObjectGenericEntity
    {
        [SerializeField]
        private GameObject balloonItemObject;

        public GameObject BalloonItemObject => balloonItemObject;
    }
}
