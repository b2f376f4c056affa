/*
 * Limits parts to one age group, given explicitly or chosen at random between Adult and Child, and
 * writes that group into the avatar info on every check.
 */
using System.Linq;
using ExtraLinq;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// 年代フィルター
    /// </summary>
    public class GenerationFilter : IFilter {
        private GenerationType Type;

        /// <summary>
        /// ランダムな年代フィルターを作成する
        /// </summary>
        public GenerationFilter() {
            // Undefined is excluded from the random choices, so the parameterless constructor
            // always yields a concrete age group.
            Type = new GenerationType[] {
                GenerationType.Adult,
                GenerationType.Child,
            }.Shuffle().FirstOrDefault();
        }

        /// <summary>
        /// 明示的に年代を指定したフィルターを作成する
        /// </summary>
        /// <param name="type">年代</param>
        public GenerationFilter(GenerationType type) {
            Type = type;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            info.Generation = Type;
            // Parts whose Generation is Undefined fit either age group; all others must equal
            // Type.
            return parts.Generation == GenerationType.Undefined || parts.Generation == Type;
        }
    }
}
