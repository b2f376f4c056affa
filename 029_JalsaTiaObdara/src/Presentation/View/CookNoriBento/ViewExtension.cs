/*
 * Returns the nori bento presenter from the scene Controller singleton for any view, ignoring the
 * view passed in.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.CookNoriBento
{
    public static class ViewExtension
    {
        public static CookNoriBentoPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
