/*
 * Resolves the basket image for a food category. The repository supplies the list of basket image
 * entities, the entry for the category is picked, and a translator turns its value into an image
 * model. The nested Factory assigns the repository and translator, which GetBasketImage uses
 * without checks, so instances should come from the factory.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.Entity;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Translator;

namespace JalsaTia.Life.Domain.UseCase.Rack
{
    /// <summary>
    /// 食材カゴ画像のユースケースクラス。
    /// </summary>
    public class GetFoodStockBasketImageUseCase : IGetFoodStockBasketImageUseCase
    {
        /// <summary>
        /// 食材カゴ画像リポジトリ。
        /// </summary>
        /// <value>食材カゴ画像リポジトリ。</value>
        private IGenericRepository<FoodStockBasketImageEntityList> FoodStockBasketImageEntityListRepository { get; set; }

        /// <summary>
        /// 食材カゴ画像モデルを変換するトランスレーター。
        /// </summary>
        /// <value>食材カゴ画像モデルを変換するトランスレーター。</value>
        private IFoodStockBasketImageModelTranslator FoodStockBasketImageModelTranslator { get; set; }

        /// <summary>
        /// カテゴリーで指定した食材カゴ画像モデルを取得します。
        /// </summary>
        /// <param name="categoryName">カテゴリー。</param>
        /// <returns>食材カゴ画像モデル。</returns>
        public IFoodStockBasketImageModel GetBasketImage(FoodCategoryName categoryName)
        {
            // The lookup key is the category itself, so each category needs its own entry in the
            // list for a matching image to be found.
            var entity = FoodStockBasketImageEntityListRepository.GetEntity().GetChildEntity(categoryName);
            // The child entity wraps its data in Value, and only that inner value is passed to the
            // translator.
            return FoodStockBasketImageModelTranslator.Translate(entity.Value);
        }

        /// <summary>
        /// 食材カゴ画像のユースケースクラスファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<GetFoodStockBasketImageUseCase>
        {
            protected override void Initialize(GetFoodStockBasketImageUseCase instance)
            {
                base.Initialize(instance);

                instance.FoodStockBasketImageEntityListRepository = new GenericRepository<FoodStockBasketImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FoodStockBasketImageModelTranslator = new DefaultTranslatorFactory<FoodStockBasketImageModelTranslator>().Create();
            }
        }
    }
}
