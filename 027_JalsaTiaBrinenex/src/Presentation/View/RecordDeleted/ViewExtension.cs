/*
 * Gives any view the RecordDeleted Controller singleton's presenter, regardless of which view
 * calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.RecordDeleted {
    public static class ViewExtension {
        public static RecordDeletedPresenter GetPresenter(this IView view) {
            return Controller.Instance.Presenter;
        }
    }
}
