/*
 * Ends a dice roll by unloading the given scene, by its name, through the presenter's routing use
 * case.
 */
using UnityEngine.SceneManagement;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    public static class IDiceRollReceivePresenterExtension
    {
        public static void FinishRollDice(this IPlayerDiceRollReceivePresenter presenter, Scene scene)
        {
            presenter.RoutingUseCase.UnloadScene(scene.name);
        }
    }
}
