using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

public interface IMashButtonStopWatchPresenter : IPresenter
{
    IMashButtonStopWacthUseCase MashButtonStopWacthUseCase { get; }
}
