/*
 * Gives every IView in this namespace the powder pack presenter. The view argument is ignored and
 * the value always comes from Controller.Instance, so the scene's Controller must be set up first.
 */
using CAFU.Core.Presentation.Presenter;
using UnityEngine;
using JalsaTia.Common.Core.Presentation.View;
using JalsaTia.Common.Core.Presentation.Presenter;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowderPack
{
    public static class ViewExtension
    {
        // Methods

        /// <summary>
        /// このソースが責任をもつコントローラを取得する
        /// </summary>
        public static Presenter.DispensePowderPackPresenter GetPresenter( this CAFU.Core.Presentation.View.IView view )
        {
            return Controller.Instance.Presenter;
        }
    }
}
