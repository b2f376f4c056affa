/*
 * Starts the dice scene by logging a show event to analytics, loading the presenter and starting
 * it for this object's lifetime. ViewExtention gives each IView in this namespace the controller's
 * presenter through Controller.Instance, ignoring the view passed in.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.MapDice
{
    using Presentation.Presenter;
    using Presentation.Presenter.MapDice;

    public class Controller : Controller<Controller, MapDicePresenter, MapDicePresenter.Factory>
    {
        protected override void Start()
        {
            base.Start();

            FirebaseAnalytics.Instance.LogEventShow("map_dice");

            // CAFU.MVP.IO.GetHandler.Handle()の呼び忘れ防止のためのLoad()。
            this.GetPresenter().Load();

            this.GetPresenter().Start().AddTo(this);
        }
    }

    public static class ViewExtention
    {
        public static MapDicePresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
