/*
 * Picks the wrapped-image entry for one dish type out of the entity list and wraps its value in a
 * model.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Translator
{
    /// <summary>
    /// 包み紙Imageデータを格納したEntityクラスをドメイン層のモデル型に変換するクラス.
    /// </summary>
    public class WrappedImageTranslator : IModelTranslator<DishType, WrappedImageEntityList, IWrappedImageModel>
    {
        /// <summary>
        /// 包み紙Imageデータを格納したEntityクラスからドメイン層のモデル型に変換する
        /// </summary>
        /// <param name="dishType">料理の種類.</param>
        /// <param name="imageEntityList">包み紙Imageデータを格納したEntityクラス.</param>
        /// <returns>包み紙Imageの情報を保持するクラス.</returns>
        public IWrappedImageModel Translate(DishType dishType, WrappedImageEntityList imageEntityList)
        {
            // Only the entry for dishType is used and every other dish's entry is ignored, so one
            // model covers one dish.
            return new WrappedImageModel(imageEntityList.GetChildEntity(dishType).Value);
        }
    }
}
