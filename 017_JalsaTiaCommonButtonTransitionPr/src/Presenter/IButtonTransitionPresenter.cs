/*
 * Presenter contract for transition buttons, exposing the use case that the Transit extension
 * calls to change scenes.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.Common.ButtonTransition.Presentation.Presenter
{
    public interface IButtonTransitionPresenter : IPresenter
    {
        TransitionUseCase TransitionUseCase { get; }
    }
}
