/*
 * Resolves the character of the player at a play order index: index to player id through the
 * round-turn model, id to player model, its CharacterId to the character model, returned as a
 * one-value observable. All lookups run at call time, so a missing key throws here, not at
 * subscription.
 */
using System;
using JalsaTia.Solbevio.Domain.Model;
using UniRx;
using UnityEngine.SceneManagement;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    public static class IPlayerCharacterPresenterExtension
    {
        public static IObservable<CharacterModel> GetCharacterModelAsObservable(this IPlayerCharacterPresenter presenter, int playOrder)
        {
            var playerId = presenter.RoundTurnUseCase.Model.PlayOrderList[playOrder];
            var playerModel = presenter.PlayerMapUseCase.Map[playerId];
            var characterModel = presenter.CharacterMapUseCase.ModelMap[playerModel.CharacterId];
            return Observable.Return(characterModel);
        }
    }
}
