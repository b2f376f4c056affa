/*
 * Presenter contract that hands out the bento food use case for the same value-type food kind.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Obdara.Domain.UseCase;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public interface IBentoFoodPresenter<TFoodType>
        : IPresenter where TFoodType : struct
    {
        IBentoFoodUseCase<TFoodType> BentoFoodUseCase { get; }
    }
}
