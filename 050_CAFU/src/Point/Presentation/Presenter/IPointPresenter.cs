using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;

namespace CAFU.Point.Presentation.Presenter
{
    public interface IPointPresenter : IPresenter
    {
        IPointUseCase PointUseCase { get; }
    }
}
