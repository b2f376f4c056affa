/*
 * Presenter that exposes the character type use case so avatar views can read it.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Domain.UseCase;

namespace JalsaTia.Life.Presentation.Presenter.Component
{
    public interface IAvatarPresenter :
        IPresenter
    {
        ICharacterTypeUseCase CharacterTypeUseCase { get; }
    }
}
