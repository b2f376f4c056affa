/*
 * Starts the good-item scene from OnStart: logs a show event and loads and starts the presenter.
 * It then plays the GoodItem timeline and closes this scene when a behaviour in it first stops.
 * ViewExtention lets this namespace's views reach the presenter through Controller.Instance.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Application.Enumerates;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodItem
{
    using Application.Enumerates;
    using Data.Entity;
    using Presentation.Presenter;
    using Presentation.Presenter.MapGoodItem;

    public class Controller : Controller<Controller, MapGoodItemPresenter, MapGoodItemPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("map_good_item");

            this.GetPresenter().Load();
            this.GetPresenter().Start().AddTo(this);

            var playableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.MapGoodItem.GoodItem);
            // First() makes Close run once even if several behaviours stop, and the subscription
            // is in place before Play.
            playableDirector.OnBehaviourStopAsObservable()
                .First()
                .Subscribe(_ => this.GetPresenter().Close(gameObject.scene)).AddTo(this);
            playableDirector.Play();
        }
    }

    public static class ViewExtention
    {
        public static MapGoodItemPresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
