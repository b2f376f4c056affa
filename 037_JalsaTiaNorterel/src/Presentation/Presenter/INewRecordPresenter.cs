/*
 * Extends point presenting with a settable bool subject and its observable for new-record state, a
 * use case for the total high score, and TotalScore.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using System;
using UniRx;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public interface INewRecordPresenter : IPresenter, IPointPresenter
    {
        Subject<bool> NewRecordSubject { get; set; }
        IObservable<bool> OnChangeNewRecord { get; }
        IPointUseCase TotalHighScoreUseCase { get; }

        int TotalScore();
    }
}
