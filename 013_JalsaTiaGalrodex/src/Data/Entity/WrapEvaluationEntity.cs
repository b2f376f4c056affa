/*
 * Maps a Star key to a Setting holding a whole number of seconds, with a ScriptableObject list
 * type to hold the entries. WrapEvaluationModel in this code keeps one such seconds value for each
 * of stars five down to two.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using System;
    using CAFU.Core.Data.Entity;
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ラップ評価エンティティクラス
    /// </summary>
    [Serializable]
    public class WrapEvaluationEntity : GenericPairEntity<Star, WrapEvaluationEntity.Setting>
    {
        /// <summary>
        /// ラップ評価設定エンティティクラス
        /// </summary>
        [Serializable]
        public class Setting
        {
            /// <summary>
            /// 秒数
            /// </summary>
            [SerializeField]
            int seconds;

            /// <summary>
            /// 秒数
            /// </summary>
            public int Seconds
            {
                get
                {
                    // Whole seconds from the asset, or 0 if never set.
                    return this.seconds;
                }
            }
        }
    }

    /// <summary>
    /// ラップ評価設定のリストクラス
    /// </summary>
    public class WrapEvaluationEntityList : ScriptableObjectGenericPairEntityList<WrapEvaluationEntity>
    {
    }
}
