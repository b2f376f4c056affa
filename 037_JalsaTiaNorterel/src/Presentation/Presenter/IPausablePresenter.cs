/*
 * Combines the timer, dialog, analytics and resume-pause presenter contracts for scenes that can
 * pause. It adds a transition use case and a bool subject that carries changes in pause state.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Utility;
using UniRx;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public interface IPausablePresenter : ITimerPresenter, IDialogControllablePresenter, IAnalyticsPresenter, IResumePausePresenter
    {
        TransitionUseCase TransitionUseCase { get; }
        Subject<bool> PauseSubject { get; }
    }
}
