/*
 * Lets any IView in the fishing-ready scene reach the FishingReadyPresenter held by the scene's
 * Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.FishingReady {
    public static class ViewExtension {

        public static FishingReadyPresenter GetPresenter(this IView view) {
            return Controller.Instance.Presenter;
        }
    }
}
