/*
 * Bundles the resume/pause, dialog control and analytics presenter contracts into one interface,
 * and adds access to a transition use case for implementers to supply.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.ResumePause.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// ON/OFFLINEトランジションなどを持ち解析機能を持つプレゼンター
    /// </summary>
    public interface IPausablePresenter : IResumePausePresenter, IDialogControllablePresenter, IAnalyticsPresenter, IPresenter
    {
        TransitionUseCase TransitionUseCase { get; }
    }
}
