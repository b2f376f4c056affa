/*
 * Lets any IView in the finish scene reach the FinishPresenter held by that scene's Controller
 * instance.
 */
using JetBrains.Annotations;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.Finish
{
    public static class ViewExtension
    {
        [Pure]
        public static FinishPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
