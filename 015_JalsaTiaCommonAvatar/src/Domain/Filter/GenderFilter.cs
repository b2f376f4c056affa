/*
 * Limits parts to one gender, chosen explicitly or at random between Male and Female, and records
 * that gender in the avatar info on every check.
 */
using System.Linq;
using ExtraLinq;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// 性別フィルター
    /// </summary>
    public class GenderFilter : IFilter {
        private GenderType Type;

        /// <summary>
        /// ランダムな性別フィルターを作成する
        /// </summary>
        public GenderFilter() {
            // Undefined is left out of the random choices, so the parameterless constructor always
            // picks a concrete gender.
            Type = new GenderType[] {
                GenderType.Male,
                GenderType.Female,
            }.Shuffle().FirstOrDefault();
        }

        /// <summary>
        /// 明示的に性別を指定したフィルターを作成する
        /// </summary>
        /// <param name="type">性別</param>
        public GenderFilter(GenderType type) {
            Type = type;
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            info.Gender = Type;
            // Parts marked Undefined are gender-neutral and pass for either gender.
            return parts.Gender == GenderType.Undefined || parts.Gender == Type;
        }
    }
}
