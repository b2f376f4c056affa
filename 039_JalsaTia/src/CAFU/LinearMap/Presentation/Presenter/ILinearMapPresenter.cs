/*
 * Declares a presenter that gives its views access to a linear map use case.
 */
#region Namespace
using CAFU.Core.Presentation.Presenter;
using CAFU.LinearMap.Domain.UseCase;
#endregion

namespace CAFU.LinearMap.Presentation.Presenter
{
    public interface ILinearMapPresenter : IPresenter
    {
        ILinearMapUseCase LinearMapUseCase { get; }
    }
}
