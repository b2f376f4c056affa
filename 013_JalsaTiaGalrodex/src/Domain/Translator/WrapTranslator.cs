/*
 * Makes one wrap model from a wrap type and its entity, copying the entity's images, guides, film
 * gaps and amplitude field by field.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// 包み紙シーンの包み紙のデータをドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class WrapTranslator : IModelTranslator<WrapType, WrapEntity, IWrapModel>
    {
        /// <summary>
        /// 包み紙シーンの包み紙のデータ型からドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="wrapType">包み紙の種類.</param>
        /// <param name="wrapEntity">包み紙Entityクラス.</param>
        /// <returns>包み紙シーンの包み紙のドメイン層モデル型.</returns>
        public IWrapModel Translate(WrapType wrapType, WrapEntity wrapEntity)
        {
            // The wrap type is taken from the caller and not read from the entity, so the model
            // carries whatever type is passed. The eight Value fields are passed positionally in
            // this order.
            return new WrapModel(
                wrapType,
                wrapEntity.Value.PackageImageClose,
                wrapEntity.Value.PackageImageOpen,
                wrapEntity.Value.PackageImageCut,
                wrapEntity.Value.TapGuide,
                wrapEntity.Value.PullNavigationSign,
                wrapEntity.Value.FilmTopGap,
                wrapEntity.Value.FilmBottomGap,
                wrapEntity.Value.Amplitude
            );
        }
    }
}
