/*
 * Gives any map tutorial view the presenter held by the Controller instance; the view argument is
 * not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.Shop;

namespace JalsaTia.Solbevio.Presentation.View.MapTutorial {
    public static class ViewExtention {

        #region presenter

        public static global::Presentation.Presenter.TutorialPresenter GetPresenter(this IView view) {
            return Controller.Instance.Presenter;
        }
        #endregion
    }
}
