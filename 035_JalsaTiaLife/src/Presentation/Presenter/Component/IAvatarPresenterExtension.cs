using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Presentation.Presenter.Component
{
    /// <summary>
    /// Provide properties, observables and commands for <see cref="IAvatarPresenter"/>.
    /// </summary>
    public static class IAvatarPresenterExtension {
        /// <summary>
        /// Gets the current character type.
        /// </summary>
        /// <param name="presenter">Avatar presenter.</param>
        public static CharacterType CurrentCharacterType(this IAvatarPresenter presenter)
        {
            // Reads the value straight from the use case, so it reflects the latest
            // SelectCharacterType call.
            return presenter.CharacterTypeUseCase.CurrentCharacterType;
        }
    }
}
