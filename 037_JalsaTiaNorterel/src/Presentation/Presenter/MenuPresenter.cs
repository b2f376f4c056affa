/*
 * Presenter for the menu scene. The nested Factory gives each new instance a transition use case,
 * a singleton game selection state over WorkType and a music use case, exposed through the
 * properties that the implemented interfaces declare. TransitionToTitle is its one direct action,
 * moving to the title scene by its full qualified name.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Utility;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public class MenuPresenter : IButtonTransitionPresenter, IGameSelectionPresenter, IAnalyticsPresenter, IMusicPresenter<MusicName>
    {
        #region IButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; set; }
        #endregion

        #region IGameSelectionPresenter
        public ISingletonGenericStateUseCase<WorkType> GameSelectionUseCase { get; set; }
        #endregion

        #region IMusicPresenter
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        #endregion

        public void TransitionToTitle()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public string AnalyticsSceneName => "menu";

        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                // Base initialization runs first, then each use case is created fresh through its
                // own factory.
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.GameSelectionUseCase = new SingletonGenericStateUseCase<WorkType>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
