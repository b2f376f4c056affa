/*
 * Declares a presenter that exposes the multi-blank selection use case, so views reach selection
 * state through it.
 */
#region Namespace
using CAFU.Core.Presentation.Presenter;
using CAFU.MultiBlankSelection.Domain.UseCase;
#endregion

namespace CAFU.MultiBlankSelection.Presentation.Presenter
{
    public interface IMultiBlankSelectionPresenter : IPresenter
    {
        IMultiBlankSelectionUseCase MultiBlankSelectionUseCase { get; }
    }
}
