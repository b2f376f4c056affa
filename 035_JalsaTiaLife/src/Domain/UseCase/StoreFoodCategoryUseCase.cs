/*
 * Holds a food category in a settable property that other code can write and read, and keeps no
 * other state. Until it is set, the property reads as the default value of FoodCategoryName, and
 * the Factory runs only the base setup and an empty Initialize.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// 初期化せずに食材入荷量のユースケースに食材カテゴリーを渡すユースケース。
    /// </summary>
    public class StoreFoodCategoryUseCase : IStoreFoodCategoryUseCase
    {
        /// <summary>
        /// 食材カテゴリー。
        /// </summary>
        /// <value>食材カテゴリー。</value>
        public FoodCategoryName FoodCategory { get; set; }

        private void Initialize()
        {
        }

        /// <summary>
        /// 初期化せずに食材入荷量のユースケースに食材カテゴリーを渡すユースケースのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<StoreFoodCategoryUseCase>
        {
            protected override void Initialize(StoreFoodCategoryUseCase instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }
    }
}
