/*
 * Rack use case whose result bundles one category's front and back basket sprites into a single
 * IFoodStockBasketImageModel.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase.Rack
{
    public interface IGetFoodStockBasketImageUseCase :
        IUseCase
    {
        /// <summary>
        /// 引数に渡した食材カテゴリーのカゴ画像を、モデルにしてリターンします。
        /// </summary>
        IFoodStockBasketImageModel GetBasketImage(FoodCategoryName categoryName);
    }
}
