/*
 * Starts the topping scene: it logs a show event, calls StartScene on the presenter, plays the
 * title music and turns off multi-touch. ViewExtension resolves the presenter through this
 * controller's Instance for every IView in this namespace, including Area, Guide and ButtonNext.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Topping
{
    public class Controller : Controller<Controller, ToppingPresenter, ToppingPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsSceneName);

            Presenter.StartScene();

            this.GetPresenter().PlayMusic(MusicName.Title, true);

            Input.multiTouchEnabled = false;
        }
    }

    public static class ViewExtension
    {
        public static ToppingPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, ToppingPresenter, ToppingPresenter.Factory>.Instance.Presenter;
        }
    }
}
