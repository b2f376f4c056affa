/*
 * Extension methods that give any IScorePresenter score reading, updating and record keeping. Each
 * one forwards unchanged to the presenter's ScoreUseCase, which ChallengeHighestScorePresenter and
 * MenuPresenter create through their Factories.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public static class ScorePresenterExtension
    {
        public static int GetScore(this IScorePresenter presenter)
        {
            return presenter.ScoreUseCase.GetScore();
        }

        public static void SetScore(this IScorePresenter presenter, int score)
        {
            presenter.ScoreUseCase.SetScore(score);
        }

        /// <summary>
        /// AddScore passes its amount on as given, whereas SetScore replaces the value through the
        /// use case.
        /// </summary>
        public static void AddScore(this IScorePresenter presenter, int score)
        {
            presenter.ScoreUseCase.AddScore(score);
        }

        public static void ResetScore(this IScorePresenter presenter)
        {
            presenter.ScoreUseCase.ResetScore();
        }

        public static int GetHighestScore(this IScorePresenter presenter)
        {
            return presenter.ScoreUseCase.GetHighestScore();
        }

        public static bool IsNewRecord(this IScorePresenter presenter)
        {
            return presenter.ScoreUseCase.IsNewRecord();
        }

        /// <summary>
        /// SaveNewRecord takes no argument, so whatever it saves comes from the use case's own
        /// state.
        /// </summary>
        public static void SaveNewRecord(this IScorePresenter presenter)
        {
            presenter.ScoreUseCase.SaveNewRecord();
        }

        public static bool IsFirstPlay(this IScorePresenter presenter)
        {
            return presenter.ScoreUseCase.IsFirstPlay();
        }

        /// <summary>
        /// Streams the int values that the use case publishes.
        /// </summary>
        public static IObservable<int> OnChangeScoreAsObservable(this IScorePresenter presenter)
        {
            return presenter.ScoreUseCase.OnChangeScoreAsObservable();
        }
    }
}
