/*
 * Gives any view in the soybean-screening scene the presenter from the scene Controller's static
 * Instance; the view argument is not consulted.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
{
    public static class ViewExtension
    {
        public static SoybeanScreeningPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
