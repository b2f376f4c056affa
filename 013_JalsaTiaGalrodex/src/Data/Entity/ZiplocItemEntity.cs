/*
 * A ScriptableObject asset that holds one array of Ziploc item sprites, set by Unity serialization
 * and read through Sprites.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using UnityEngine;

    /// <summary>
    /// ジップロックアイテムエンティティクラス
    /// </summary>
    public class ZiplocItemEntity : ScriptableObjectGenericEntity
    {
        /// <summary>
        /// ジップロックアイテムスプライト配列
        /// </summary>
        [SerializeField]
        Sprite[] sprites;

        /// <summary>
        /// ジップロックアイテムスプライト配列
        /// </summary>
        public Sprite[] Sprites
        {
            get
            {
                // Returns the array itself, not a copy.
                return this.sprites;
            }
        }
    }
}
