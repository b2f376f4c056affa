/*
 * Gives any view the title presenter, ignoring the view itself and reading it from
 * Controller.Instance.
 */
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.TitleParent
{
    public static class ViewExtension
    {
        public static TitleParentPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
