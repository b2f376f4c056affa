using CAFU.Generics.Data.Entity;
using JalsaTia.Common.Avatar.Application.Enumerate;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// アバターパーツのエンティティ
    /// </summary>
    [System.Serializable]
    public class AvatarPartsEntity : ScriptableObjectGenericEntity {
        /// <summary>レイヤータイプ</summary>
        public LayerType Layer;
        /// <summary>性別</summary>
        public GenderType Gender;
        /// <summary>年代</summary>
        public GenerationType Generation;
        /// <summary>ポーズタイプ</summary>
        public PoseType Pose;
        /// <summary>ボディーID</summary>
        public int BodyId;
        /// <summary>フェイスID</summary>
        public int FaceId;
        /// <summary>ヘアID</summary>
        public int HairId;
    }
}
