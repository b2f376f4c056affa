/*
 * GetPresenter ignores its argument, so every Sunscreen view gets Controller.Instance's presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.Sunscreen
{
    public static class ViewExtension
    {
        public static SunscreenPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
