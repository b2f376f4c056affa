/*
 * Gives every view in this scene its presenter. The view argument is ignored, and the presenter
 * comes from the controller's static Instance, so this works only while that controller exists.
 */
using JalsaTia.Renbevia.Presentation.Presenter;
using TransportGasChallengeResultController = CAFU.Core.Presentation.View.Controller<
    JalsaTia.Renbevia.Presentation.View.TransportGasChallengeResult.Controller,
    JalsaTia.Renbevia.Presentation.Presenter.TransportGasChallengeResultPresenter,
    JalsaTia.Renbevia.Presentation.Presenter.TransportGasChallengeResultPresenter.Factory>;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallengeResult
{
    public static class ViewExtension
    {
        #region Public Methods

        public static TransportGasChallengeResultPresenter GetPresenter( this CAFU.Core.Presentation.View.IView view )
        {
            return TransportGasChallengeResultController.Instance.Presenter;
        }
        
        #endregion
    }
}
