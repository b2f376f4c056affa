/*
 * Lets any title view reach the TitlePresenter of the single Controller instance; the view
 * argument is never read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.Title
{
    public static class ViewExtension
    {
        public static TitlePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
