/*
 * Scene controller for base make. Through the generic Controller base, it makes BaseMakePresenter
 * reachable for the other views. On start, it logs a show event, deactivates the global
 * EventActivator, caches its AudioSource and attaches the audio handlers. Only after that does it
 * ask the presenter to start the scene, so these handlers are in place when the scene begins
 * emitting.
 */
#region
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;
#endregion

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public class Controller : Controller<Controller, BaseMakePresenter, BaseMakePresenter.Factory>
    {
        AudioSource AudioSource { get; set; }

        protected override void OnAwake()
        {
            base.OnAwake();
            // Limits input to a single touch, so only one pointer drives the drag and tap
            // handlers.
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            // Deactivates global event activation at scene start, which keeps BBCream's Activation
            // false until an activate event comes.
            EventActivator.Instance.Deactivate();
            Initialize();
            StartObservingOnStopedVoiceOfBBCream();
            StartObservingFinishedClearLotionTimeline();
            // Called last, after the subscriptions above are attached.
            this.GetPresenter().StartScene();
        }

        void Initialize()
        {
            AudioSource = GetComponent<AudioSource>();
        }

        void StartObservingOnStopedVoiceOfBBCream()
        {
            // When the presenter reports that the BB cream voice stopped, the scene's own audio
            // stops too.
            this.GetPresenter().OnStopedVoiceOfBBCreamAsObservable().Subscribe(_ => { AudioSource.Stop(); })
                .AddTo(this);
        }

        void StartObservingFinishedClearLotionTimeline()
        {
            // Starts the scene's audio again when the ClearLotion timeline's behaviour stops.
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.BaseMake.ClearLotion)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => { AudioSource.Play(); })
                .AddTo(this);
        }
    }
}
