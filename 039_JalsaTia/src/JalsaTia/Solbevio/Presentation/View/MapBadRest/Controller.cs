/*
 * Runs the bad-rest map scene: logs a show event to analytics and loads and starts the presenter.
 * Once the presenter reports it has started, it plays the BadRest timeline and closes this scene
 * when the timeline's graph stops. The ViewExtention class lets every IView in this namespace
 * reach the presenter through the controller's Instance.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Timeline.Application.Enumerates;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.MapBadRest
{
    using Application.Enumerates;
    using Data.Entity;
    using Domain.Model.Masu;
    using Presentation.Presenter;
    using Presentation.Presenter.MapBadRest;

    public class Controller : Controller<Controller, MapBadRestPresenter, MapBadRestPresenter.Factory>
    {
        protected override void Start()
        {
            base.Start();

            FirebaseAnalytics.Instance.LogEventShow("map_bad_rest");

            // CAFU.MVP.IO.GetHandler.Handle()の呼び忘れ防止のためのLoad()。
            this.GetPresenter().Load();

            this.GetPresenter().Start().AddTo(this);

            // EveryApplicationは起動して直ぐに遷移できる。しかし、Load直後にStartするのは直感的に気持ち悪いので、Started判定を組み込んでいる。
            this.GetPresenter().StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            var playableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.MapBadRest.BadRest);

            // The subscription is made before Play so that a stop after playback begins is caught.
            // Close receives this object's own scene.
            playableDirector.OnGraphStopAsObservable().Subscribe(_ => this.GetPresenter().Close(gameObject.scene)).AddTo(this);
            playableDirector.Play();
        }
    }

    public static class ViewExtention
    {
        /// <summary>
        /// Ignores the view argument and returns the presenter held by Controller.Instance.
        /// </summary>
        public static MapBadRestPresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
