using JalsaTia.Common.Avatar.Application.Enumerate;

namespace JalsaTia.Common.Avatar.Data.Entity {
    /// <summary>
    /// アバターパーツ基本情報エンティティ
    /// </summary>
    [System.Serializable]
    public class AvatarInfoEntity {
        /// <summary>
        /// Records the values the filters chose, so the same avatar can be described again.
        /// </summary>
        public GenderType Gender;   // 性別
        public GenerationType Generation;   // 年代
        public PoseType Pose;   // ポーズタイプ
        public LayerType[] Layers;  // レイヤータイプ
        public int BodyId;  // フレンドリーボディー
        public int FaceId;  // フレンドリーフェイス
        public int HairId;  // フレンドリーヘア
    }
}
