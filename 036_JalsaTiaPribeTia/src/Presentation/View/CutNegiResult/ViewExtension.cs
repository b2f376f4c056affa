/*
 * Gives any result-scene view the result presenter, read from the scene Controller's singleton
 * Instance on each call.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    // ex: view.GetPresenter().OnClickButton();
    public static class ViewExtension
    {
        public static CutNegiResultPresenter GetPresenter(this IView view) =>
            Controller.Instance.Presenter;
    }
}
