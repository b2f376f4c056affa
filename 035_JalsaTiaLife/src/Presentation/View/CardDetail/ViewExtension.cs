/*
 * Lets any card detail view reach its CardDetailPresenter through the Presenter of the single
 * Controller instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.CardDetail
{
    public static class ViewExtension
    {
        public static CardDetailPresenter GetPresenter(this IView view)
        {
            var controller = Controller.Instance;

            return controller.Presenter;
        }
    }
}
