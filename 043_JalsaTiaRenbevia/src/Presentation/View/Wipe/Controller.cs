/*
 * Controller for the wipe scene that ties it to WipePresenter and its factory; its start only runs
 * the base logic.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.Wipe
{
    public class Controller : Controller<Controller, WipePresenter, WipePresenter.Factory>
    {
        #region View Life-Cycle

        protected override void OnStart()
        {
            base.OnStart();
        }

        #endregion
    }
}
