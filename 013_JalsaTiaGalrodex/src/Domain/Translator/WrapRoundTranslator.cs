/*
 * Makes a wrap-scene round model from a round number and that round's entity.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// 包み紙シーンのラウンド単位のデータをドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class WrapRoundTranslator : IModelTranslator<int, WrapRoundEntity, IWrapRoundModel>
    {
        /// <summary>
        /// 包み紙シーンのラウンド単位のデータ型からドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="round">ラウンド.</param>
        /// <param name="roundEntity">ラウンドのEntityクラス.</param>
        /// <returns>包み紙シーンのラウンドのドメイン層モデル型.</returns>
        public IWrapRoundModel Translate(int round, WrapRoundEntity roundEntity)
        {
            // The round number comes from the caller, not the entity. The wrap type, dish type and
            // angular velocity are copied straight from the entity.
            return new WrapRoundModel(round, roundEntity.WrapType, roundEntity.DishType, roundEntity.AngularVelocity);
        }
    }
}
