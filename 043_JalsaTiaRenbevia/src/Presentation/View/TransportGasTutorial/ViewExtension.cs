/*
 * Lets any IView in the tutorial namespace reach the tutorial presenter through the Controller's
 * static Instance, ignoring the view passed in.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTutorial
{
    public static class ViewExtension
    {
        public static TransportGasTutorialPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TransportGasTutorialPresenter, TransportGasTutorialPresenter.Factory>.Instance.Presenter;
        }
    }
}
