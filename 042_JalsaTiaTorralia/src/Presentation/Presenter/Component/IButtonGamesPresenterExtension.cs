/*
 * An extension that lets any IButtonGamesPresenter fetch the button model for a game level and
 * difficulty by forwarding to its ButtonGameUseCase.
 */
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Domain.UseCase;
using UnityEngine;

namespace JalsaTia.Torralia.Presentation.Presenter.Component {
    public static class IButtonGamesPresenterExtension {
        public static IButtonGameModel GetButtonMenuGameModel(this IButtonGamesPresenter presenter, GameLevel gameLevel, int difficultyLevel) {
            return presenter.ButtonGameUseCase.GetButtonMenuGameModel(gameLevel, difficultyLevel);
        }
    }
}
