using JalsaTia.Common.Avatar.Application.Enumerate;

namespace JalsaTia.Common.Avatar.Domain.Model {
    /// <summary>
    /// アバター顔パーツのモデル
    /// </summary>
    public class AvatarFaceModel : AvatarSpriteModel {
        /// <summary>
        /// 顔タイプ
        /// </summary>
        public FaceType FaceType { get; set; }
    }
}
