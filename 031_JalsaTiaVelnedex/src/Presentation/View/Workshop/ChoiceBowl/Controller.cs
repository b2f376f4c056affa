/*
 * Scene controller for bowl choice, owning the ChoiceBowlPresenter that the views here reach
 * through Controller.Instance. On start it logs the scene-show event and starts the scene. It then
 * plays the timeline each time a bowl is chosen and again each time sauce is poured.
 */
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.ChoiceBowl
{
    /// <summary>
    ///     器選びのコントローラ
    /// </summary>
    public class Controller
        : Controller<Controller, ChoiceBowlPresenter, ChoiceBowlPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();

            this.GetPresenter().NoodleBowlChoiceAsObservable()
                .Subscribe(_ => { this.GetPresenter().PlayTimeline(); })
                .AddTo(this);

            this.GetPresenter().NoodleBowlPourAsObservable()
                .Subscribe(_ => { this.GetPresenter().PlayTimeline(); })
                .AddTo(this);

            // A global Unity setting that stays off after this scene unless something else turns
            // it back on.
            Input.multiTouchEnabled = false;
        }
    }
}
