using JalsaTia.Common.Avatar.Application.Enumerate;

namespace JalsaTia.Common.Avatar.Domain.Model
{
    /// <summary>
    /// アバター情報
    /// </summary>
    public interface IAvatarInfoModel
    {
        /// <summary>
        /// レイヤー順序
        /// </summary>
        LayerType[] Layers { get; set; }
        /// <summary>
        /// 性別タイプ
        /// </summary>
        GenderType Gender { get; set; }
        /// <summary>
        /// 世代タイプ
        /// </summary>
        GenerationType Generation { get; set; }
        /// <summary>
        /// ポーズタイプ
        /// </summary>
        PoseType Pose { get; set; }
        /// <summary>
        /// 身体ID
        /// </summary>
        int BodyId { get; set; }
        /// <summary>
        /// 顔ID
        /// </summary>
        int FaceId { get; set; }
        /// <summary>
        /// 髪ID
        /// </summary>
        int HairId { get; set; }
    }
}
