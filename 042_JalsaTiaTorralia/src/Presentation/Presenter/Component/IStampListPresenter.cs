using CAFU.Core.Presentation.Presenter;
using JalsaTia.Torralia.Domain.UseCase;

namespace JalsaTia.Torralia.Presentation.Presenter.Component
{
    /// <summary>
    /// The stamp list reads its sprites from the stage use case.
    /// </summary>
    public interface IStampListPresenter : IPresenter
    {
        /// <summary>
        /// Gets the stage use case.
        /// </summary>
        IStageUseCase StageUseCase { get; }
    }
}
