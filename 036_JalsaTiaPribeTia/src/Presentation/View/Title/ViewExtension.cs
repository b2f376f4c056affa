using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.Title
{
    public static class ViewExtension
    {
        /// <summary>Every Title view gets the presenter of the single Title controller.</summary>
        public static TitlePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
