/*
 * Builds the wrap evaluation model from the Seconds value of four star ranks read out of the
 * entity list.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// 包み評価揺れ・角速度のデータをドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class WrapEvaluationTranslator : IModelTranslator<WrapEvaluationEntityList, IWrapEvaluationModel>
    {
        /// <summary>
        /// 包み評価揺れ・角速度のデータ型からドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="wrapEvaluationEntityList">包み評価揺れ・角速度を格納したリストのEntityクラス.</param>
        /// <returns>データを保持するドメイン層クラス。</returns>
        public IWrapEvaluationModel Translate(WrapEvaluationEntityList wrapEvaluationEntityList)
        {
            // The arguments are positional, from Star5 down to Star2, so reordering these lines
            // would change which rank each value goes to. Star1 is not read here.
            return new WrapEvaluationModel(
                            wrapEvaluationEntityList.GetChildEntity(Star.Star5).Value.Seconds,
                            wrapEvaluationEntityList.GetChildEntity(Star.Star4).Value.Seconds,
                            wrapEvaluationEntityList.GetChildEntity(Star.Star3).Value.Seconds,
                            wrapEvaluationEntityList.GetChildEntity(Star.Star2).Value.Seconds
                   );
        }
    }
}
