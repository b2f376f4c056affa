/*
 * Maps a Star key to a Setting holding an integer count, with a ScriptableObject list type for the
 * entries. ZiplocEvaluationModel in this code keeps one count each for stars five down to two, in
 * the same way the wrap evaluation keeps seconds.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ジップロック評価エンティティクラス
    /// </summary>
    [System.Serializable]
    public class ZiplocEvaluationEntity : GenericPairEntity<Star, ZiplocEvaluationEntity.Setting>
    {
        /// <summary>
        /// ジップロック評価設定エンティティクラス
        /// </summary>
        [System.Serializable]
        public class Setting
        {
            /// <summary>
            /// カウント
            /// </summary>
            [SerializeField]
            int count;

            /// <summary>
            /// カウント
            /// </summary>
            public int Count
            {
                get
                {
                    // Integer count from the asset, or 0 if unset.
                    return this.count;
                }
            }
        }
    }

    /// <summary>
    /// ジップロック評価設定のリストクラス
    /// </summary>
    public class ZiplocEvaluationEntityList : ScriptableObjectGenericPairEntityList<ZiplocEvaluationEntity>
    {
    }
}
