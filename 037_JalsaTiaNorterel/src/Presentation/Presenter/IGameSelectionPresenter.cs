/*
 * Exposes a singleton state use case that holds a WorkType, miso or soy milk, for game selection.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Generics.Domain.UseCase;
using JalsaTia.Norterel.Application;
namespace JalsaTia.Norterel.Presentation.Presenter
{
    public interface IGameSelectionPresenter : IPresenter
    {
        ISingletonGenericStateUseCase<WorkType> GameSelectionUseCase { get; }
    }
}
