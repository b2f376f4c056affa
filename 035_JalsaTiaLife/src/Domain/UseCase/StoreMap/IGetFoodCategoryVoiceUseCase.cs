/*
 * Store map use case returning the voice model, wrapping an AudioClip, for a food category.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase.StoreMap
{
    public interface IGetFoodCategoryVoiceUseCase :
        IUseCase
    {
        IFoodCategoryVoiceModel GetFoodCategoryVoice(FoodCategoryName foodCategory);
    }
}
