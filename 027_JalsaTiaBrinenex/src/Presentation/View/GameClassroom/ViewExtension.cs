/*
 * Lets any GameClassroom view reach the scene's presenter through the Controller singleton. The
 * view argument only enables extension-call syntax.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    public static class ViewExtension
    {
        public static GameClassroomPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, GameClassroomPresenter, GameClassroomPresenter.Factory>.Instance.Presenter;
        }
    }
}
