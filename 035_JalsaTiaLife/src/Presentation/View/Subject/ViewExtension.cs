/*
 * Gives any IView in the subject namespace the subject presenter held by the Controller singleton;
 * the view argument is not read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Subject
{
    public static class ViewExtension
    {
        public static SubjectPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
