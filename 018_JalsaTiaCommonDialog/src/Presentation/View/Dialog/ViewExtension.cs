/*
 * Gives any view the dialog presenter; the view argument is unused, and every call returns
 * Controller.Instance's presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;

namespace JalsaTia.Common.Dialog.Presentation.View.Dialog
{
    public static class ViewExtension
    {
        public static DialogPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
