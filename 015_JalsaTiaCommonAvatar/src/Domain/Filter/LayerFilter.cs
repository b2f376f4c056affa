/*
 * Admits only parts on one of the listed layers and records that list in the avatar info.
 */
using System.Linq;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// レイヤーフィルター
    /// </summary>
    public class LayerFilter : IFilter {
        private LayerType[] Layers;

        /// <summary>
        /// レイヤータイプを指定したフィルターを作成する
        /// </summary>
        /// <param name="layers">レイヤータイプ</param>
        public LayerFilter(params LayerType[] layers) {
            Layers = layers;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            // A copy is stored, so later changes to the info's array do not alter this filter's
            // list.
            info.Layers = Layers.ToArray();
            // With no layers given, every part is rejected.
            return Layers.Contains(parts.Layer);
        }
    }
}
