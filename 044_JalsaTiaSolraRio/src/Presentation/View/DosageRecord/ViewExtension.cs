/*
 * Gives every view in the DosageRecord namespace access to the presenter held by the scene's
 * Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Presentation.Presenter;


namespace JalsaTia.SolraRio.Presentation.View.DosageRecord
{
    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is ignored, and the presenter always comes from Controller.Instance.
        /// </summary>
        public static DosageRecordPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
