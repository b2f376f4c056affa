/*
 * Splits a combined gender-and-age value into its two halves, so code that picks one
 * GenderGenerationType can derive both a GenderType and a GenerationType from it. The two methods
 * are independent, and each maps two members onto one result.
 */
using JalsaTia.Common.Avatar.Application.Enumerate;
namespace JalsaTia.Common.Avatar.Application.Enumerate {
    /// <summary>
    /// GenderGenerationType と GenderType, GenerationType を相互に変換するための拡張クラス
    /// </summary>
    public static class GenderGenerationTypeExtension {
        /// <summary>
        /// 性別を判定する
        /// </summary>
        /// <param name="gg">性別年代</param>
        /// <returns>性別</returns>
        public static GenderType GetGender(this GenderGenerationType gg) {
            // Only the gender half is read here, so Boy and Man give the same answer.
            switch (gg) {
            case GenderGenerationType.Boy:
            case GenderGenerationType.Man:
                return GenderType.Male;
            case GenderGenerationType.Girl:
            case GenderGenerationType.Woman:
                return GenderType.Female;
            // Any value not listed above yields Undefined instead of throwing.
            default:
                return GenderType.Undefined;
            }
        }
        /// <summary>
        /// 年代を判定する
        /// </summary>
        /// <param name="gg">性別年代</param>
        /// <returns>年代</returns>
        public static GenerationType GetGeneration(this GenderGenerationType gg) {
            switch (gg) {
            case GenderGenerationType.Boy:
            case GenderGenerationType.Girl:
                return GenerationType.Child;
            case GenderGenerationType.Man:
            case GenderGenerationType.Woman:
                return GenerationType.Adult;
            // Unlisted values give Undefined, mirroring GetGender.
            default:
                return GenerationType.Undefined;
            }
        }
    }
}
