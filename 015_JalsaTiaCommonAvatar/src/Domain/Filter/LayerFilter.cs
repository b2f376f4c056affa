using System.Linq;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// レイヤーフィルター
    /// </summary>
    public class LayerFilter : IFilter {
        private LayerType[] layes;

        /// <summary>
        /// レイヤータイプを指定したフィルターを作成する
        /// </summary>
        /// <param name="layers">レイヤータイプ</param>
        public LayerFilter(params LayerType[] layers) {
            layes = layers;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            // Copies the array so info cannot alter this filter's layers.
            info.Layers = layes.ToArray();
            // Unlike the other filters, there is no wildcard: a part passes only if its layer is
            // listed.
            return layes.Contains(parts.Layer);
        }
    }
}
