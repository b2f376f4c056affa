/*
 * Lets any IView here reach the tutorial presenter through the Controller's static Instance; the
 * view argument itself is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleTutorial
{
    public static class ViewExtension
    {
        public static JumpCircleTutorialPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
