/*
 * A ScriptableObject asset with Ziploc timing: a total time for normal play, a total time for
 * RUSH, and an array of step spawn times. Unity serialization sets all of them, and code can only
 * read them.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ジップロックタイマーエンティティクラス
    /// </summary>
    public class ZiplocTimerEntity : ScriptableObjectGenericEntity
    {
        /// <summary>
        /// 全体の時間
        /// </summary>
        [SerializeField]
        float time;

        /// <summary>
        /// RUSH時の全体の時間
        /// </summary>
        [SerializeField]
        float rushTime;

        /// <summary>
        /// ステップの出現タイミング
        /// </summary>
        [SerializeField]
        float[] stepSpawnTimes;

        /// <summary>
        /// 全体の時間
        /// </summary>
        public float Time
        {
            get
            {
                // Inside this class the name Time refers to this property, so any use of
                // UnityEngine.Time here must be fully qualified.
                return this.time;
            }
        }

        /// <summary>
        /// RUSH時の全体の時間
        /// </summary>
        public float RushTime
        {
            get
            {
                return this.rushTime;
            }
        }

        /// <summary>
        /// ステップの出現タイミング
        /// </summary>
        public float[] StepSpawnTimes
        {
            get
            {
                // Returns the serialized array itself; its order and values are not checked.
                return this.stepSpawnTimes;
            }
        }
    }
}
