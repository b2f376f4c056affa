/*
 * Exposes the button game use case that builds the menu button models.
 */
using JalsaTia.Torralia.Domain.UseCase;

namespace JalsaTia.Torralia.Presentation.Presenter.Component
{
    public interface IButtonGamesPresenter
    {
        IButtonGameUseCase ButtonGameUseCase { get; }
    }
}
