/*
 * Resolves the tutorial scene's presenter for any view from the Controller singleton; the view
 * argument is unused.
 */
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGasTutorial
{
    public static class ViewExtension
    {
        public static TransmissionGasTutorialPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
            => Controller.Instance.Presenter;
    }
}
