/*
 * Returns the scene Controller's presenter for any view, whatever view is passed. It requires
 * Controller.Instance to exist.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
    public static class ViewExtension
    {
        public static SoybeanScreeningPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
