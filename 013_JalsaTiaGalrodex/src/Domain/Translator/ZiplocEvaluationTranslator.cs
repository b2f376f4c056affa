/*
 * Builds a ZiplocEvaluationModel from the Count value of four star ranks in the entity list. It
 * has the same shape as the wrap evaluation, but with counts in place of seconds.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// ジップロック評価用のデータをドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class ZiplocEvaluationTranslator : IModelTranslator<ZiplocEvaluationEntityList, IZiplocEvaluationModel>
    {
        /// <summary>
        /// ジップロック評価用のデータを、ドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="ziplocEvaluationEntityList">ジップロック評価用のデータのEntityクラス.</param>
        /// <returns>ジップロック評価用のドメイン層クラス。</returns>
        public IZiplocEvaluationModel Translate(ZiplocEvaluationEntityList ziplocEvaluationEntityList)
        {
            // The counts go in positionally from Star5 down to Star2, so swapping two lines would
            // hand one rank's count to another. No entry for Star1 is read here.
            return new ZiplocEvaluationModel(
                            ziplocEvaluationEntityList.GetChildEntity(Star.Star5).Value.Count,
                            ziplocEvaluationEntityList.GetChildEntity(Star.Star4).Value.Count,
                            ziplocEvaluationEntityList.GetChildEntity(Star.Star3).Value.Count,
                            ziplocEvaluationEntityList.GetChildEntity(Star.Star2).Value.Count
                   );
        }
    }
}
