/*
 * Describes one wrap round as a serializable entity with a WrapType, a DishType and an angular
 * velocity, and adds a ScriptableObject list that collects several of them.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Generics.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// Holds WrapRoundEntity values. The entity carries no round number, so WrapRoundModel takes
    /// that number as a separate constructor argument.
    /// </summary>
    public class WrapRoundEntityList : ScriptableObjectGenericEntityList<WrapRoundEntity>
    {
    }

    /// <summary>
    /// ラップ用回転エンティティ
    /// </summary>
    [System.Serializable]
    public class WrapRoundEntity : GenericEntity
    {
        /// <summary>
        /// フィルムのタイプ
        /// </summary>
        [SerializeField]
        WrapType wrapType;

        /// <summary>
        /// 料理のタイプ
        /// </summary>
        [SerializeField]
        DishType dishType;

        /// <summary>
        /// 回転速度
        /// </summary>
        [SerializeField]
        float angularVelocity;

        /// <summary>
        /// フィルムのタイプ
        /// </summary>
        public WrapType WrapType
        {
            get
            {
                return this.wrapType;
            }
        }

        /// <summary>
        /// 料理のタイプ
        /// </summary>
        public DishType DishType
        {
            get
            {
                return this.dishType;
            }
        }

        /// <summary>
        /// 回転速度
        /// </summary>
        public float AngularVelocity
        {
            get
            {
                // Rotation speed as entered in the asset; its unit and sign are not checked here.
                return this.angularVelocity;
            }
        }
    }
}
