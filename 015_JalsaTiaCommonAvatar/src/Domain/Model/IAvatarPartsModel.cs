using CAFU.Core.Domain.Model;
using JalsaTia.Common.Avatar.Application.Enumerate;

namespace JalsaTia.Common.Avatar.Domain.Model
{
    /// <summary>
    /// アバターパーツ
    /// </summary>
    public interface IAvatarPartsModel : IModel
    {
        /// <summary>
        /// パーツの属するレイヤータイプ
        /// </summary>
        LayerType Layer { get; }
        /// <summary>
        /// 性別タイプ
        /// </summary>
        GenderType Gender { get; }
        /// <summary>
        /// 世代タイプ
        /// </summary>
        GenerationType Generation { get; }
        /// <summary>
        /// ポーズタイプ
        /// </summary>
        PoseType Pose { get; }
        /// <summary>
        /// 身体ID
        /// </summary>
        int BodyId { get; }
        /// <summary>
        /// 顔ID
        /// </summary>
        int FaceId { get; }
        /// <summary>
        /// 髪ID
        /// </summary>
        int HairId { get; }
    }
}
