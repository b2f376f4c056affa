/*
 * Lets any IView reach the UdonPresenter through the static Instance of the scene Controller,
 * without holding a reference of its own.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.Udon {
    public static class ViewExtension {
        public static UdonPresenter GetPresenter(this IView view) {
            return Controller<Controller, UdonPresenter, UdonPresenter.Factory>.Instance.Presenter;
        }
    }
}
