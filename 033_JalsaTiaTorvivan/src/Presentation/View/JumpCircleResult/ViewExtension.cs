/*
 * Gives any view in the result scene the presenter held by the result Controller; the view
 * argument itself is never used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleResult
{
    public static class ViewExtension
    {
        public static JumpCircleResultPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
