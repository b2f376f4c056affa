/*
 * Partial interface part that gives the presenter a stopwatch use case property.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

public partial interface IMashButtonStopWatchPresenter : IPresenter
{
    IMashButtonStopWacthUseCase MashButtonStopWacthUseCase { get; }
}
