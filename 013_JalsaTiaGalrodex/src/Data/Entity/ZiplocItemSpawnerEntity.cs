/*
 * A ScriptableObject asset with spawner tuning for the Ziploc game: a span and a maximum incorrect
 * count, each given once for normal play and once for RUSH. The values come only from Unity
 * serialization and are exposed through read-only properties, so code cannot change them at
 * runtime.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ジップロックアイテムスポナーエンティティクラス
    /// </summary>
    public class ZiplocItemSpawnerEntity : ScriptableObjectGenericEntity
    {
        /// <summary>
        /// スパン
        /// </summary>
        [SerializeField]
        float span;

        /// <summary>
        /// RUSH時のスパン
        /// </summary>
        [SerializeField]
        float rushSpan;

        /// <summary>
        /// 最大不正解回数
        /// </summary>
        [SerializeField]
        int maximumIncorrectTimes;

        /// <summary>
        /// RUSH時の最大不正解回数
        /// </summary>
        [SerializeField]
        int rushMaximumIncorrectTimes;

        /// <summary>
        /// スパン
        /// </summary>
        public float Span
        {
            get
            {
                return this.span;
            }
        }

        /// <summary>
        /// RUSH時のスパン
        /// </summary>
        public float RushSpan
        {
            get
            {
                // RUSH counterpart of Span; the asset sets the two values independently.
                return this.rushSpan;
            }
        }

        /// <summary>
        /// 最大不正解回数
        /// </summary>
        public int MaximumIncorrectTimes
        {
            get
            {
                // Maximum number of incorrect answers as an int; no lower bound is checked, so 0
                // or negative values pass through.
                return this.maximumIncorrectTimes;
            }
        }

        /// <summary>
        /// RUSH時の最大不正解回数
        /// </summary>
        public int RushMaximumIncorrectTimes
        {
            get
            {
                return this.rushMaximumIncorrectTimes;
            }
        }
    }
}
