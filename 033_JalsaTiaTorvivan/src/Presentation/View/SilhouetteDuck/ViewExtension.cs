/*
 * Gives every view in this namespace access to the single Controller's presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDuck
{
    public static class ViewExtension
    {
        /// <summary>
        /// Ignores the view argument and always returns Controller.Instance.Presenter, so all
        /// buttons and the controller share one presenter and its state.
        /// </summary>
        public static SilhouetteDuckPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
