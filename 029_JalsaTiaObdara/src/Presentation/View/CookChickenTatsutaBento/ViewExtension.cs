/*
 * Lets any IView in this scene fetch the presenter held by the single Controller instance; the
 * view argument is ignored.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    public static class ViewExtension {
        public static CookChickenTatsutaBentoPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
