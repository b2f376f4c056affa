/*
 * Singleton that holds one food category value, settable and readable by its users.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IStoreFoodCategoryUseCase :
        ISingletonUseCase
    {
        FoodCategoryName FoodCategory { get; set; }
    }
}
