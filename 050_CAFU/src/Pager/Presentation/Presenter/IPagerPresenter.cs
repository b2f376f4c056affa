/*
 * Gives a presenter the pager use case that the pager extensions work on.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Pager.Domain.UseCase;

namespace CAFU.Pager.Presentation.Presenter
{
    public interface IPagerPresenter : IPresenter
    {
        IPagerUseCase PagerUseCase { get; }
    }
}
