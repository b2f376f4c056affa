/*
 * Returns the Record Controller singleton's presenter for any view; the view argument itself is
 * not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.Record {
    public static class ViewExtension {
        public static RecordPresenter GetPresenter(this IView view) {
            return Controller.Instance.Presenter;
        }
    }
}
