using CAFU.Core.Presentation.Presenter;
using JalsaTia.Torralia.Domain.UseCase;

namespace JalsaTia.Torralia.Presentation.Presenter.Component
{
    /// <summary>
    /// Gives the stage curtain access to the stage use case for its sprites and colors.
    /// </summary>
    public interface IStageCurtainPresenter : IPresenter
    {
        /// <summary>
        /// Gets the stage use case.
        /// </summary>
        IStageUseCase StageUseCase { get; }
    }
}
