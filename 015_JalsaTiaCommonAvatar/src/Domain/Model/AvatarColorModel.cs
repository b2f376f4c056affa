using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Model {
    /// <summary>
    /// アバターカラーのモデル
    /// </summary>
    public class AvatarColorModel : AvatarPartsModel {
        /// <summary>
        /// カラー
        /// </summary>
        public Color Color { get; set; }
    }

}
