/*
 * Gives any view in the eating scene the EatPresenter held by the scene's Controller instance,
 * whichever view calls it.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Eat
{
    public static class ViewExtension
    {
        public static EatPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
