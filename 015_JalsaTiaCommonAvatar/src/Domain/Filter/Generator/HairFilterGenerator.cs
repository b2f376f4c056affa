/*
 * Produces a hair filter whose ID is drawn afresh from the given pool on each Generate call.
 */
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter.Generator {
    public class HairFilterGenerator : IFilterGenerator {
        /// <inheritdoc />
        public IFilter Generate(AvatarPartsPoolModel pool) {
            return new HairFilter(pool);
        }
    }
}
