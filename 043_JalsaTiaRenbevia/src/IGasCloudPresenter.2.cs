using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

public interface IGasCloudPresenter : IPresenter
{
    IGasCloudUseCase GasCloudUseCase { get; }
}
