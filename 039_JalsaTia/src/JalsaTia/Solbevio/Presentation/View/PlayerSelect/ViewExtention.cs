/*
 * Resolves the player-select presenter from the Controller instance for any view; the calling view
 * is not consulted.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.PlayerSelect;

namespace JalsaTia.Solbevio.Presentation.View.PlayerSelect {
    public static class ViewExtention {

        #region presenter

        public static PlayerSelectPresenter GetPresenter(this IView view) {
            return Controller.Instance.Presenter;
        }

        #endregion
    }
}
