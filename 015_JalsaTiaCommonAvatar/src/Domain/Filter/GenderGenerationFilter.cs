/*
 * Fixes gender and age together from one GenderGenerationType, so a random pick keeps the two
 * halves consistent instead of choosing them independently. The pair is split with GetGender and
 * GetGeneration, and both halves are written to the info on each check.
 */
using System.Linq;
using ExtraLinq;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Utility;

namespace JalsaTia.Common.Avatar.Domain.Filter {
    /// <summary>
    /// 性別年代フィルター
    /// </summary>
    public class GenderGenerationFilter : IFilter {
        private GenderType gender;
        private GenerationType generation;

        /// <summary>
        /// ランダムな性別年代フィルターを作成する
        /// </summary>
        public GenderGenerationFilter() {
            // One combined value is drawn and then split, so the gender and age always come from
            // the same member.
            GenderGenerationType type = EnumUtil.GetRandomWithoutUndefined<GenderGenerationType>();
            gender = type.GetGender();
            generation = type.GetGeneration();
        }

        /// <summary>
        /// どれか1つにランダムで決まる性別年代フィルターを作成する
        /// </summary>
        /// <param name="anyOneOfThem">どれか1つになりうる性別年代</param>
        public GenderGenerationFilter(params GenderGenerationType[] anyOneOfThem) {
            // With no arguments, FirstOrDefault yields the enum's zero value, and the split
            // methods map anything other than Boy, Girl, Man or Woman to Undefined.
            GenderGenerationType type = anyOneOfThem.Shuffle().FirstOrDefault();
            gender = type.GetGender();
            generation = type.GetGeneration();
        }

        /// <inheritdoc />
        public bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info) {
            info.Gender = gender;
            info.Generation = generation;
            // Both halves must match, each treating Undefined on the part as a wildcard. For
            // example, a Male part with Undefined age passes for both Man and Boy.
            return (parts.Gender == GenderType.Undefined || parts.Gender == gender)
                && (parts.Generation == GenerationType.Undefined || parts.Generation == generation);
        }
    }
}
