/*
 * Maps the finish screen's two buttons to scene changes, both through the presenter's
 * TransitionUseCase: next goes to the dosage scene and back goes to the title scene.
 */
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Presentation.Presenter.Component
{
    public static class FinishPresenterExtensions
    {
        public static void OnTapButtonNext(this IFinishPresenter presenter)
        {
            presenter.TransitionToDosage();
        }

        public static void OnTapButtonBack(this IFinishPresenter presenter)
        {
            presenter.TransitionToTitle();
        }

        private static void TransitionToDosage(this IFinishPresenter presenter)
        {
            // The enum value is turned into a full scene name before the transition is requested.
            presenter.TransitionUseCase.Transition(SceneName.Dosage.GetFullQualifiedSceneName());
        }

        private static void TransitionToTitle(this IFinishPresenter presenter)
        {
            presenter.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }
    }
}
