/*
 * Gives any menu view the menu presenter; the view argument is ignored and Controller.Instance
 * supplies it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.Menu
{
    public static class ViewExtension
    {
        public static MenuPresenter GetPresenter( this IView view )
        {
            return Controller.Instance.Presenter;
        }
    }
}
