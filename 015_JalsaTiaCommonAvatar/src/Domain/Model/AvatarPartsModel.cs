using CAFU.Core.Domain.Model;
using JalsaTia.Common.Avatar.Application.Enumerate;

namespace JalsaTia.Common.Avatar.Domain.Model {
    /// <summary>
    /// アバターパーツのモデル
    /// </summary>
    [System.Serializable]
    public class AvatarPartsModel : IAvatarPartsModel, IModel {
        /// <inheritdoc />
        public LayerType Layer { get; set; }
        /// <inheritdoc />
        public GenderType Gender { get; set; }
        /// <inheritdoc />
        public GenerationType Generation { get; set; }
        /// <inheritdoc />
        public PoseType Pose { get; set; }
        /// <inheritdoc />
        public int BodyId { get; set; }
        /// <inheritdoc />
        public int FaceId { get; set; }
        /// <inheritdoc />
        public int HairId { get; set; }
    }
}
