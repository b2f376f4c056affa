/*
 * Gives any title-scene view the TitlePresenter through the controller's static Instance; the view
 * argument only enables extension-method syntax.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.SolnoNex.Presentation.View.Title
{
    public static class ViewExtension
    {
        public static TitlePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TitlePresenter, TitlePresenter.Factory>.Instance.Presenter;
        }
    }
}
