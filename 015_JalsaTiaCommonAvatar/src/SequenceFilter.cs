/*
 * Combines filters with AND semantics, running them in the given order and stopping at the first
 * rejection.
 */
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar {
    /// <summary>
    /// シーケンスフィルター
    /// </summary>
    public class SequenceFilter : IFilter {
        private IFilter[] filters;

        /// <param name="filters">シーケンスを構成するフィルター群</param>
        public SequenceFilter(params IFilter[] filters) {
            this.filters = filters;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            foreach (var filter in filters) {
                // Because this short-circuits, filters after a rejecting one never run, so their
                // writes to the info are skipped for that part.
                if (!filter.Filter(parts, info)) {
                    return false;
                }
            }
            // An empty sequence accepts every part.
            return true;
        }
    }
}
