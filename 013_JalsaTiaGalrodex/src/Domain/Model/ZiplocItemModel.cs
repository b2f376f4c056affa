namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UnityEngine;

    /// <summary>
    /// ジップロックアイテムモデルクラス
    /// </summary>
    public class ZiplocItemModel : IZiplocItemModel, IModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="sprite">ジップロックアイテムのスプライト</param>
        public ZiplocItemModel(int id, Sprite sprite)
        {
            this.Id = id;
            this.Sprite = sprite;
        }

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// ジップロックアイテムスプライト
        /// </summary>
        public Sprite Sprite { get; private set; }

        /// <summary>
        /// クリアする
        /// </summary>
        public void Clear()
        {
            // Clear resets Id to 0, so 0 cannot double as a real ID if cleared items must stay
            // distinguishable.
            this.Id = 0;
            this.Sprite = null;
        }
    }
}
