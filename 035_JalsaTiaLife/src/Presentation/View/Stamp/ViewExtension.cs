/*
 * Gives any IView in the stamp namespace the stamp presenter held by the Controller singleton; the
 * view argument is not read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public static class ViewExtension
    {
        public static StampPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
