/*
 * Gives any tutorial view the tutorial presenter, read from the tutorial Controller's singleton
 * Instance on each call.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiTutorial
{
    // ex: view.GetPresenter().OnClickButton();
    public static class ViewExtension
    {
        public static CutNegiTutorialPresenter GetPresenter(this IView view) =>
            Controller.Instance.Presenter;
    }
}
