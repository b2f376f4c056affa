/*
 * Gives every view in the Finish namespace the FinishPresenter held by the finish scene's
 * Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Presentation.Presenter;


namespace JalsaTia.SolraRio.Presentation.View.Finish
{
    public static class ViewExtension
    {
        /// <summary>
        /// The receiver is unused and only provides the extension syntax.
        /// </summary>
        public static FinishPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
