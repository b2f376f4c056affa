/*
 * Declares an empty presenter interface that adds no members to IPresenter.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public interface IDoctorRenderablePresenter : IPresenter
    {
    }
}
