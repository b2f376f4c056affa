/*
 * Extension methods that give any IRoundTurnPresenter turn control and turn observation by
 * forwarding to its RoundTurnUseCase. They advance the turn and expose turn-start and current-turn
 * streams.
 */
using CAFU.TurnBasedStrategy.Domain.Model;
using System;

namespace CAFU.TurnBasedStrategy.Presentation.Presenter
{
    public static class IFinishRoundTurnPresenterExtension
    {
        public static void NextTurn(this IRoundTurnPresenter presenter)
        {
            presenter.RoundTurnUseCase.NextTurn();
        }

        public static IObservable<RoundTurnModel> TurnStartedAsObservable(this IRoundTurnPresenter presenter)
        {
            return presenter.RoundTurnUseCase.TurnStartedAsObservable;
        }

        public static IObservable<int> CurrentTurnAsObservable(this IRoundTurnPresenter presenter)
        {
            return presenter.RoundTurnUseCase.CurrentTurnAsObservable;
        }
    }
}
