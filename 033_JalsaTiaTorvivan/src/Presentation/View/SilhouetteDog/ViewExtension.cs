/*
 * Returns the SilhouetteDogPresenter held by the Controller singleton for any view; the view
 * argument itself is unused.
 */
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDog
{
    public static class ViewExtension
    {
        public static Presentation.Presenter.SilhouetteDogPresenter GetPresenter(this IView view)
        {
            return SilhouetteDog.Controller.Instance.Presenter;
        }
    }
}
