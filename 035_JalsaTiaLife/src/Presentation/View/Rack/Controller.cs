/*
 * Controls the rack scene. On start it logs a scene-show event tagged with the lowercase food
 * category name, starts the scene, activates the shared EventActivator, then subscribes to the end
 * of picking. When all foods are picked it logs a success result and deactivates the
 * EventActivator. The clear timeline plays once both that event and the clear animation's end have
 * fired.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;
using CAFU.Routing.Domain.Model;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Application;

using JalsaTia.Life.Application.Enumerate;
using UnityModule;

using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Life.Presentation.View.Rack
{
    public class Controller : Controller<Rack.Controller, RackPresenter, RackPresenter.Factory> 
    {
        protected override void OnAwake() 
        {
            base.OnAwake();
            UnityEngine.Input.multiTouchEnabled = false;
        }

        protected override void OnStart() 
        {
            base.OnStart();
            Application.FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName, this.GetPresenter().FoodCategoryName.ToString().ToLower());
            this.GetPresenter().StartScene();
            Singleton<EventActivator>.Instance.Activate();
            StartObservingOnFinishPickingAllSubjectFoods();
        }

        void StartObservingOnFinishPickingAllSubjectFoods()
        {
            this.GetPresenter().OnFinishPickingAllFoodsObservable()
                    .Subscribe(_ => {
                        Application.FirebaseAnalytics.Instance.LogEventResult(this.GetPresenter().AnalyticsSceneName, true, "picking_all");
                        Singleton<EventActivator>.Instance.Deactivate();
                    })
                    .AddTo(this);

            // Zip pairs the n-th emission of each stream, so the timeline waits for both signals
            // in either order. For example, if the animation ends first, nothing plays until
            // picking finishes.
            Observable.Zip(
                    this.GetPresenter().OnFinishPickingAllFoodsObservable(),
                    this.GetPresenter().OnSubjectClearAnimationFinishedObservable())
                        .Subscribe(_ => this.GetPresenter().PlayClearTimeline())
                        .AddTo(this);
        }
    }

    public static class ViewExtension
    {
        public static RackPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
