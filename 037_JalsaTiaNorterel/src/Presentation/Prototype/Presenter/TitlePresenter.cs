/*
 * Presenter for the prototype title screen; it exposes a transition use case for button-driven
 * changes and a state use case holding a WorkType selection. The factory fills both after base
 * initialization. Both properties have public setters, so a caller can replace them after
 * creation.
 */
using UniRx;
using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Generics.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Service;
using CAFU.Point.Domain.Service;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.Service;

namespace JalsaTia.Norterel.Presentation.Prototype.Presenter
{
    public class TitlePresenter : IButtonTransitionPresenter, IGameSelectionPresenter
    {
        // ButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; set; }

        // GameSelectionPresenter
        public ISingletonGenericStateUseCase<WorkType> GameSelectionUseCase { get; set; }

        // Factory
        public new class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            protected override void Initialize(TitlePresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // The selection lives in the generic state use case; the presenter itself stores
                // no WorkType.
                instance.GameSelectionUseCase = new SingletonGenericStateUseCase<WorkType>.Factory().Create();
            }
        }
    }
}
