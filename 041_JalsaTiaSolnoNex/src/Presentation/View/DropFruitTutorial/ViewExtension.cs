/*
 * Lets any view here reach the tutorial presenter held by the Controller singleton; the view
 * argument is unused.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruitTutorial
{
    public static class ViewExtension
    {
        public static DropFruitTutorialPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
