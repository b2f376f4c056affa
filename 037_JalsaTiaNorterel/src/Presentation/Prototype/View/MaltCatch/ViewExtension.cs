/*
 * Gives any view in the malt-catch scene the presenter from the scene Controller's static
 * Instance; the view argument is not consulted.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch;

namespace JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch
{
    public static class ViewExtension
    {
        public static MaltCatchPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
