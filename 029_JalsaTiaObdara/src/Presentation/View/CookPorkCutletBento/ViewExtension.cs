/*
 * Gives every IView in this namespace one way to reach the scene's presenter, through the
 * Controller's static Instance.
 */
using CAFU.Core.Presentation.View;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using JalsaTia.Obdara.Application.Enumerate;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Obdara.Presentation.Presenter;
using UniRx;
using JalsaTia.Obdara.Utility;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    public static class ViewExtension
    {
        /// <summary>
        /// Ignores the view argument: every caller gets the Presenter of the one Controller
        /// Instance.
        /// </summary>
        public static CookPorkCutletBentoPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, CookPorkCutletBentoPresenter, CookPorkCutletBentoPresenter.Factory>.Instance.Presenter;
        }
    }
}
