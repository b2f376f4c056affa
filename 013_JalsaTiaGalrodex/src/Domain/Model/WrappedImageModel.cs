/*
 * Holds the single sprite of a wrapped dish, fixed at construction; WrappedImageEntity in this
 * code pairs a DishType with such a sprite.
 */
namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ラップ済み画像モデルクラス
    /// </summary>
    public class WrappedImageModel : IWrappedImageModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="image">料理のスプライト</param>
        public WrappedImageModel(Sprite image)
        {
            // A null sprite is stored as is.
            this.Image = image;
        }

        /// <summary>
        /// 料理のスプライト
        /// </summary>
        public Sprite Image { get; private set; }
    }
}
