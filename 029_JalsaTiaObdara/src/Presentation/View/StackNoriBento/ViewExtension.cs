/*
 * Lets any IView in this namespace reach the StackNoriBento presenter through the Controller's
 * static Instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.StackNoriBento
{
    public static class ViewExtension
    {
        public static StackNoriBentoPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
