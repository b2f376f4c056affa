/*
 * Gives every IView in this namespace the syrup finishing presenter. The view argument is unused
 * and the result always comes from Controller.Instance, so a Controller for this scene must exist
 * first.
 */
using CAFU.Core.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Common.Core.Presentation.View;
using JalsaTia.Common.Core.Presentation.Presenter;

namespace JalsaTia.SolraRio.Presentation.View.DispenseSyrupFinish
{
    public static class ViewExtension
    {
        // Methods

        /// <summary>
        /// このソースが責任をもつコントローラを取得する
        /// </summary>
        public static Presenter.DispenseSyrupFinishPresenter GetPresenter( this CAFU.Core.Presentation.View.IView view )
        {
            return Controller.Instance.Presenter;
        }
    }
}
