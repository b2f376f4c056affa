/*
 * Starts the photography dialog scene through its presenter, and lets views in this namespace
 * reach that presenter through the Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.Photography_Dialog
{
    public class Controller:
        Controller<Controller, PhotographyDialogPresenter, PhotographyDialogPresenter.Factory>
    {
        #region Override

        protected override void OnStart()
        {
            base.OnStart();

            this.GetPresenter()
                .StartScene();
        }

        #endregion
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is not used; the presenter always comes from Controller.Instance.
        /// </summary>
        public static PhotographyDialogPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
