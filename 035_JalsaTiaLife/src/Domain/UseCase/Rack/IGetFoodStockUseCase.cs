/*
 * Rack use case returning the food model at a position within one category's stock.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase.Rack
{
    public interface IGetFoodStockUseCase :
        IUseCase
    {
        IFoodModel GetFoodModel(FoodCategoryName foodCategoryName, int index);
    }
}
