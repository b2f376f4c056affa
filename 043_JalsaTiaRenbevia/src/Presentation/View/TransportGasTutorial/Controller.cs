/*
 * Sets up the transport gas tutorial scene. On start it activates the EventActivator singleton,
 * limits touch input to one finger, and unloads the scene through the presenter once the Hide
 * timeline stops.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using TimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;

using UnityEngine;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTutorial
{
    public class Controller : Controller<Controller, TransportGasTutorialPresenter, TransportGasTutorialPresenter.Factory>
    {
        #region View Life-Cycle

        protected override void OnStart()
        {
            base.OnStart();
            Singleton<EventActivator>.Instance.Activate();
            // This is a global Unity setting: only one touch is reported from now on, including
            // after this scene unloads, until something sets it back.
            Input.multiTouchEnabled = false;

            this.GetPresenter()
                .GetPlayableDirector(TimelineName.TransportGasTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().UnloadScene();
                });
        }

        #endregion
    }
}
