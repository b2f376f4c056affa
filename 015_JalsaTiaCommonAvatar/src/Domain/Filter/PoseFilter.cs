/*
 * Keeps parts of a single given pose, with no random option, and writes that pose into the info on
 * each check.
 */
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// ポーズフィルター
    /// </summary>
    public class PoseFilter : IFilter {
        private PoseType Pose;

        /// <summary>
        /// ポーズタイプを指定したフィルターを作成する
        /// </summary>
        /// <param name="pose">ポーズタイプ</param>
        public PoseFilter(PoseType pose) {
            Pose = pose;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            info.Pose = Pose;
            // Parts with an Undefined pose fit any pose.
            return parts.Pose == PoseType.Undefined || parts.Pose == Pose;
        }
    }
}
