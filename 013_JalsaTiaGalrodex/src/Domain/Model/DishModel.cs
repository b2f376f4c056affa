namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// 料理モデルクラス
    /// </summary>
    public class DishModel : IDishModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dishType">料理の種類</param>
        /// <param name="prefab">料理のプレハブ</param>
        /// <param name="sprite">料理のスプライト</param>
        public DishModel(DishType dishType, GameObject prefab, Sprite sprite)
        {
            // The prefab and sprite are stored as given, null included. Wrapped always starts
            // false.
            this.DishType = dishType;
            this.Prefab = prefab;
            this.Sprite = sprite;
        }

        /// <summary>
        /// 料理の種類
        /// </summary>
        public DishType DishType { get; private set; }

        /// <summary>
        /// 料理のプレハブ
        /// </summary>
        public GameObject Prefab { get; private set; }

        /// <summary>
        /// 料理のスプライト
        /// </summary>
        public Sprite Sprite { get; private set; }

        /// <summary>
        /// ラップしたかどうか
        /// </summary>
        public bool Wrapped { get; private set; }

        /// <summary>
        /// ラップする
        /// </summary>
        public void Wrap()
        {
            // Wrapped only ever goes from false to true. No member here resets it, so a new play
            // needs new DishModel instances.
            this.Wrapped = true;
        }
    }
}
