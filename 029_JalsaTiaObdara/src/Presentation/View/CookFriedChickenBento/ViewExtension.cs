/*
 * Gives any view in this scene's namespace the fried chicken presenter, taken from the scene
 * Controller singleton; the view argument itself is ignored.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Presentation.View.StackBento;
using Enumerate = JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Presentation.View.CookFriedChickenBento
{
    public static class ViewExtension
    {
        public static Presenter.CookFriedChickenBentoPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
