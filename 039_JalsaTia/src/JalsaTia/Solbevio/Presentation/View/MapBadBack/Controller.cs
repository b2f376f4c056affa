/*
 * Runs the map bad-back scene. On Start it logs a show event to Firebase Analytics, loads and
 * starts the presenter, and closes this object's scene when the BadBack timeline's graph stops.
 * ViewExtention lets any IView in this namespace reach that presenter through the controller's
 * static instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.MapBadBack;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine;
using UnityEngine.Playables;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UnityEngine.UI;
using UniRx;
using JalsaTia.Solbevio.Utility;
using OnGraphStopInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace JalsaTia.Solbevio.Presentation.View.MapBadBack
{
    public class Controller : Controller<Controller, MapBadBackPresenter, MapBadBackPresenter.Factory>
    {
        protected override void Start()
        {
            base.Start();
            FirebaseAnalytics.Instance.LogEventShow("map_bad_back");
            this.GetPresenter().Load();
            // The subscription returned by Start is tied to this object with AddTo, so it is
            // disposed along with it.
            this.GetPresenter().Start().AddTo(this);

            this.GetPresenter().StartedAsObservable.Subscribe(_ =>
            {
                OnStarted();
            }).AddTo(this);

            // Closing is driven by the end of the timeline, not by the started signal, whose
            // handler does nothing.
            TimelinePresenterExtension.GetPlayableDirector(this.GetPresenter(),
                                                           TimelineName.MapBadBack.BadBack)
                                      .OnGraphStopAsObservable()
                                      .Subscribe(_ =>
                                      {
                                          this.GetPresenter().Close(gameObject.scene);
                                      })
                                      .AddTo(this);
        }

        void OnStarted()
        {
        }
    }

    public static class ViewExtention
    {
        /// <summary>
        /// Each call resolves through the static Instance, so the controller must exist before any
        /// view here calls it. The view argument itself is not read.
        /// </summary>
        public static MapBadBackPresenter GetPresenter(this IView view)
            => Controller<Controller, MapBadBackPresenter, MapBadBackPresenter.Factory>.Instance.Presenter;
    }
}
