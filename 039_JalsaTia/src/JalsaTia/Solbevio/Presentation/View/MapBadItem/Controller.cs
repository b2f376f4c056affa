/*
 * Runs the map bad-item scene. After logging a show event and loading and starting the presenter,
 * it branches on whether the current player has lost an item. If so, it plays the BadItem
 * timeline, removes the item when a behaviour stops and closes the scene when the graph stops.
 * Otherwise it closes the scene at once.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.MapBadItem;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine.Playables;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UnityEngine.UI;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using JalsaTia.Solbevio.Utility;
using OnGraphStopInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;
using OnBehaviourPlayInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;
using OnGraphPlayInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;
using OnBehaviourStopInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace JalsaTia.Solbevio.Presentation.View.MapBadItem
{
    public class Controller : Controller<Controller, MapBadItemPresenter, MapBadItemPresenter.Factory>
    {
    	[SerializeField] Canvas canvas;

        Canvas Canvas => canvas;
    
        protected override void Start()
        {
            base.Start();
            FirebaseAnalytics.Instance.LogEventShow("map_bad_item");

            var presenter = this.GetPresenter();

            presenter.Load();
            presenter.Start().AddTo(this);

            // With more than one scene loaded and no lost item, the canvas is hidden before the
            // immediate close below. With a single loaded scene, it stays active.
            if (SceneManager.sceneCount > 1 && !presenter.HasLostItem)
            {
                Canvas.gameObject.SetActive(false);
            }

            if (presenter.HasLostItem)
            {
                var timelineDirector = TimelinePresenterExtension
                    .GetPlayableDirector(this.GetPresenter(), TimelineName.MapBadItem.BadItem);
    
                // LostItem is called on every behaviour stop in this timeline, not only on the
                // last one.
                timelineDirector.OnBehaviourStopAsObservable()
                                .Subscribe(_ => 
                                {
                                    this.GetPresenter().LostItem();
                                });

                timelineDirector.OnGraphStopAsObservable()
                                .Subscribe(_ => 
                                {
                                    this.GetPresenter().Close(gameObject.scene);
                                });

                // Both handlers are subscribed before Play is called.
                timelineDirector.Play();
            }
            else
            {
                presenter.Close(gameObject.scene);
            }
        }
    }
    
    public static class ViewExtention
    {
        public static MapBadItemPresenter GetPresenter(this IView view)
            => Controller<Controller, MapBadItemPresenter, MapBadItemPresenter.Factory>.Instance.Presenter;
    }
}
