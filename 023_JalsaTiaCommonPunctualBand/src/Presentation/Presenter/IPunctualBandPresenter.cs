/*
 * Exposes the use case that the extension methods delegate to.
 */
namespace JalsaTia.Common.PunctualBand.Presentation.Presenter
{
    using JalsaTia.Common.PunctualBand.Domain.UseCase;

    public interface IPunctualBandPresenter
    {
        IPunctualBandUseCase PunctualBandUseCase { get; }
    }
}
