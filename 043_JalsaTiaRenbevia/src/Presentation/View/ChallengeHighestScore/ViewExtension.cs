/*
 * Gives any IView access to the ChallengeHighestScore presenter through the Controller's static
 * Instance, which Score uses at Start.
 */
namespace JalsaTia.Renbevia.Presentation.View.ChallengeHighestScore
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Renbevia.Presentation.Presenter;

    public static class ViewExtension
    {
        public static ChallengeHighestScorePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, ChallengeHighestScorePresenter, ChallengeHighestScorePresenter.Factory>.Instance.Presenter;
        }
    }
}
