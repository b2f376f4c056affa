/*
 * Lets any practice-scene view reach PracticePresenter through the controller's static Instance;
 * the view argument itself is never read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.Practice
{
    public static class ViewExtension
    {
        public static PracticePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, PracticePresenter, PracticePresenter.Factory>.Instance.Presenter;
        }
    }
}
