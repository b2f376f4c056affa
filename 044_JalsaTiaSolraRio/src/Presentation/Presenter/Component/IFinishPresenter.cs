/*
 * Declares a presenter contract pairing a transition use case with a read-write flag, so
 * implementers both supply and update whether transition is allowed.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.SolraRio.Presentation.Presenter.Component
{
    public interface IFinishPresenter : IPresenter
    {
        /// <summary>
        /// 遷移ユーズケース
        /// </summary>
        TransitionUseCase TransitionUseCase { get; }
        
        /// <summary>
        /// 遷移可能か
        /// </summary>
        bool CanTransition { get; set; }

    }
}
