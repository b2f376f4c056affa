/*
 * Decides whether face accessory parts are allowed, using either a given flag or a coin flip, and
 * leaves parts on every other layer untouched. It never writes to the avatar info.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// 顔アクセサリーフィルター
    /// </summary>
    public class FaceAccessoryFilter : IFilter {
        private bool Enable;

        /// <summary>
        /// 明示的に有効無効を指定したフィルターを作成する
        /// </summary>
        /// <param name="enable">true: 有効、false: 無効</param>
        public FaceAccessoryFilter(bool enable) {
            Enable = enable;
        }

        /// <summary>
        /// ランダムな顔アクセサリーフィルターを作成する
        /// </summary>
        public FaceAccessoryFilter() {
            // Range with int arguments excludes the upper bound, so it yields 0 or 1, giving
            // roughly even odds.
            Enable = UnityEngine.Random.Range(0, 2) == 0;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            // Parts on other layers always pass; accessory parts pass only when enabled.
            return (parts.Layer != LayerType.FaceAccessory) || Enable;
        }
    }
}
