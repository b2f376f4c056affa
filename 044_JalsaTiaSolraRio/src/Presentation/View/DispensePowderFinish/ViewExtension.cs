/*
 * Gives every IView in this namespace the finishing scene's presenter. The view argument is unused
 * and the result always comes from Controller.Instance, so this scene's Controller must exist
 * before any view calls it.
 */
using CAFU.Core.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Common.Core.Presentation.View;
using JalsaTia.Common.Core.Presentation.Presenter;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowderFinish
{
    public static class ViewExtension
    {
        // Methods

        /// <summary>
        /// このソースが責任をもつコントローラを取得する
        /// </summary>
        public static Presenter.DispensePowderFinishPresenter GetPresenter( this CAFU.Core.Presentation.View.IView view )
        {
            return Controller.Instance.Presenter;
        }
    }
}
