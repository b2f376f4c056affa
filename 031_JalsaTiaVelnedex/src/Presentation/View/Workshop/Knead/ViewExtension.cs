/*
 * Lets any view in the knead scene reach the KneadPresenter held by the scene's Controller
 * instance, whichever view calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Knead
{
    public static class ViewExtension
    {
        public static KneadPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
