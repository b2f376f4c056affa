/*
 * Lets any view here reach the result presenter held by the Controller singleton; the view
 * argument itself is unused.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruitResult
{
    public static class ViewExtension
    {
        public static DropFruitResultPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
