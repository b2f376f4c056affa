/*
 * Returns one food model from the foods of a given category. The food repository is asked for that
 * category's entities, one is taken by position, and the translator converts it into a model. The
 * nested Factory supplies both dependencies, so instances are meant to come from it.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Repository;
using JalsaTia.Life.Domain.Translator;

namespace JalsaTia.Life.Domain.UseCase.Rack
{
    /// <summary>
    /// 食材のユースケース。
    /// </summary>
    public class GetFoodStockUseCase : IGetFoodStockUseCase
    {
        /// <summary>
        /// 食材入荷量リポジトリ。
        /// </summary>
        /// <value>食材入荷量リポジトリ。</value>
        private IFoodRepository FoodRepository { get; set; }

        /// <summary>
        /// 食材モデルを変換するトランスレーター。
        /// </summary>
        /// <value>食材モデルを変換するトランスレーター。</value>
        private IFoodModelTranslator FoodModelTranslator { get; set; }

        /// <summary>
        /// インデックスで指定した食材モデルを取得します。
        /// </summary>
        /// <param name="foodCategoryName">食材カテゴリー名。</param>
        /// <param name="index">インデックス。<remarks>全ての食材に一意なインデックスを付加してください。</remarks>></param>
        /// <returns>食材モデル。</returns>
        public IFoodModel GetFoodModel(FoodCategoryName foodCategoryName, int index)
        {
            // The category narrows the lookup first; index then counts positions inside that
            // category's collection, not across all foods.
            var entities = FoodRepository.GetFoodEntities(foodCategoryName);
            var entity = entities[index];
            return FoodModelTranslator.Translate(entity);
        }

        /// <summary>
        /// 食材のユースケースのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<GetFoodStockUseCase>
        {
            protected override void Initialize(GetFoodStockUseCase instance)
            {
                base.Initialize(instance);

                // The repository is built by its own concrete factory but is stored and used
                // through the interface type.
                instance.FoodRepository = new FoodRepository.Factory().Create();
                instance.FoodModelTranslator = new DefaultTranslatorFactory<FoodModelTranslator>().Create();
            }
        }
    }
}
