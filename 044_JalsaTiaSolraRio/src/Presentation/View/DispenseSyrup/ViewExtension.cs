/*
 * Gives every IView in this namespace the syrup presenter. The view argument is ignored and the
 * value always comes from Controller.Instance, which must already be set.
 */
using CAFU.Core.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Common.Core.Presentation.View;
using JalsaTia.Common.Core.Presentation.Presenter;

namespace JalsaTia.SolraRio.Presentation.View.DispenseSyrup
{
    public static class ViewExtension
    {
        // Methods

        /// <summary>
        /// このソースが責任をもつコントローラを取得する
        /// </summary>
        public static Presenter.DispenseSyrupPresenter GetPresenter( this CAFU.Core.Presentation.View.IView view )
        {
            return Controller.Instance.Presenter;
        }
    }
}
