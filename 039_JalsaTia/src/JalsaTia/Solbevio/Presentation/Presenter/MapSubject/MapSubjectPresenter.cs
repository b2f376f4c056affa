/*
 * Presenter that only exposes a TransitionUseCase for button-driven transitions; its nested
 * factory builds the instance and fills that use case after the base initialization.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapSubject
{
    public class MapSubjectPresenter : IButtonTransitionPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }

        public class Factory : DefaultPresenterFactory<MapSubjectPresenter>
        {
            protected override void Initialize(MapSubjectPresenter instance)
            {
                base.Initialize(instance);
                // The setter is private, so this nested factory is the only place outside the
                // class that can assign the use case.
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
