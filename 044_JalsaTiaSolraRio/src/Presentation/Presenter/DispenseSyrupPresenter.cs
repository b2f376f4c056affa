/*
 * Drives the syrup pouring scene. StartScene starts bgm3, attaches stop handlers to the
 * DispenseSyrup timelines, subscribes to PourSyrupUseCase state changes, and then asks the use
 * case to prepare the cylinder fill. Each state change deactivates the EventActivator and plays a
 * timeline chosen by the current vessel type and pour state; the stop of any DispenseSyrup
 * timeline activates it again. The pour states run through Prepared, First, Second and Finished.
 * On Bottle, Finished switches the use case to the container fill. On Cylinder, Finished plays
 * FullfillSyrup, whose stop logs a result and loads DispenseSyrup_Finish additively.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;


namespace JalsaTia.SolraRio.Presentation.Presenter
{
    public class DispenseSyrupPresenter : ITimelinePresenter<DispenseSyrup, Data.Entity.TimelineEntity.DispenseSyrup>, IMusicPresenter<MusicName>
    {
        public class Factory : DefaultPresenterFactory<DispenseSyrupPresenter>
        {
            protected override void Initialize(DispenseSyrupPresenter instance)
            {
                base.Initialize(instance);
                
                instance.TimelineUseCase = new TimelineUseCase<DispenseSyrup, Data.Entity.TimelineEntity.DispenseSyrup>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.PourSyrupUseCase = new PourSyrupUseCase.Factory().Create();
                instance.Initialize();
            }
        }

        public DispenseSyrupPresenter()
        {
        }

        public ITimelineUseCase<DispenseSyrup, Data.Entity.TimelineEntity.DispenseSyrup> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        /// <summary>
        /// Private, so the scene transition can only be started by this presenter's own timeline
        /// handlers.
        /// </summary>
        private IRoutingUseCase RoutingUseCase { get; set; }

        public string AnalyticsSceneName => "dispense_syrup";

        private PourSyrupUseCase PourSyrupUseCase { get; set; }

        /// <summary>
        /// Read at the moment each state change arrives, so the switch in PlayPourSyrupTimeline
        /// follows whatever vessel the use case currently reports.
        /// </summary>
        public SyrupVesselType CurrentVesselType => PourSyrupUseCase.CurrentVesselType;

        public void StartScene()
        {
            MusicUseCase.Play(MusicName.bgm3, true, true);
            // Both observers are attached before PrepareFillSyrupToCylinder, so any state change
            // that call raises, such as Prepared, already reaches PlayPourSyrupTimeline.
            StartObservingTimlineFinished();
            StartObservingPourSyrupStateChanged();
            PourSyrupUseCase.PrepareFillSyrupToCylinder();
        }

        private void StartObservingTimlineFinished()
        {
            // Enum.GetValues lists every DispenseSyrup value, so a value added to the enum also
            // gets the reactivating stop handler.
            var timelineEnums = Enum.GetValues(typeof(DispenseSyrup)).Cast<DispenseSyrup>();

            foreach(var timelineEnum in timelineEnums)
            {
                var playableDirector = this.GetPlayableDirector(timelineEnum);
                playableDirector.OnBehaviourStopAsObservable().Subscribe(_ => {
                    Singleton<EventActivator>.Instance.Activate();
                });
            }

            // ShowContainer plays on the Cylinder Prepared state. Its stop is logged as the result
            // of the cylinder pour, and it also runs the activate handler attached above.
            this.GetPlayableDirector(DispenseSyrup.ShowContainer).OnBehaviourStopAsObservable().Subscribe(_ => {
                Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventResult(AnalyticsSceneName, true, "pour_syrup_to_cylinder");
            });

            // This director has two stop subscriptions: the generic Activate handler and this one,
            // which logs the result and loads the finish scene.
            this.GetPlayableDirector(DispenseSyrup.FullfillSyrup).OnBehaviourStopAsObservable().Subscribe(_ => {
                Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventResult(AnalyticsSceneName, true, "pour_syrup_to_container");
                RouteToPrescribeSyrupFinish();
            });
        }

        private void StartObservingPourSyrupStateChanged()
        {
            // Each emitted SyrupPourStateType goes straight into PlayPourSyrupTimeline. The
            // subscription is never disposed here.
            PourSyrupUseCase.OnChangePourStateObservable().Subscribe(PlayPourSyrupTimeline);
        }

        private void PlayPourSyrupTimeline(SyrupPourStateType stateType)
        {
            // The EventActivator is deactivated before any timeline is chosen. If the vessel type
            // or state matches no case, no timeline plays, so no stop handler activates it again.
            Singleton<EventActivator>.Instance.Deactivate();

            switch(CurrentVesselType)
            {
                case SyrupVesselType.Bottle:
                    PlayPourSyrupTimelineForBottle(stateType);
                    break;
                case SyrupVesselType.Cylinder:
                    PlayPourSyrupTimelineForCylinder(stateType);
                    break;
            }
        }

        /// <summary>
        /// Bottle stage. Prepared shows the cylinder, and First and Second play the two cylinder
        /// pour timelines, logging a tap before each. Finished logs a third tap and plays nothing.
        /// </summary>
        private void PlayPourSyrupTimelineForBottle(SyrupPourStateType stateType)
        {
            switch(stateType)
            {
                case SyrupPourStateType.Prepared:
                    this.GetPlayableDirector(DispenseSyrup.ShowCylinder).Play();
                    break;
                case SyrupPourStateType.First:
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "pour_syrup_to_cylinder_1");
                    this.GetPlayableDirector(DispenseSyrup.PourCylinder1).Play();
                    break;
                case SyrupPourStateType.Second:
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "pour_syrup_to_cylinder_2");
                    this.GetPlayableDirector(DispenseSyrup.PourCylinder2).Play();
                    break;
                case SyrupPourStateType.Finished:
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "pour_syrup_to_cylinder_3");
                    // Instead of playing a timeline, this moves the use case on to the container
                    // fill, which is where the Cylinder branch of later states comes from.
                    PourSyrupUseCase.PrepareFillSyrupToContainer();
                    break;
            }
        }

        /// <summary>
        /// Cylinder stage. It mirrors the Bottle stage with the container timelines, except that
        /// Finished plays FullfillSyrup, whose stop ends the scene.
        /// </summary>
        private void PlayPourSyrupTimelineForCylinder(SyrupPourStateType stateType)
        {
            switch(stateType)
            {
                case SyrupPourStateType.Prepared:
                    this.GetPlayableDirector(DispenseSyrup.ShowContainer).Play();
                    break;
                case SyrupPourStateType.First:
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "pour_syrup_to_container_1");
                    this.GetPlayableDirector(DispenseSyrup.PourContainer1).Play();
                    break;
                case SyrupPourStateType.Second:
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "pour_syrup_to_container_2");
                    this.GetPlayableDirector(DispenseSyrup.PourContainer2).Play();
                    break;
                case SyrupPourStateType.Finished:
                    Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap(AnalyticsSceneName, "pour_syrup_to_container_3");
                    this.GetPlayableDirector(DispenseSyrup.FullfillSyrup).Play();
                    break;
            }
        }

        public void PourSyrup()
        {
            // Only forwards to the use case. Any resulting timeline plays later, through the
            // state-change subscription.
            PourSyrupUseCase.PourSyrup();
        }

        private void RouteToPrescribeSyrupFinish()
        {
            // Additive mode keeps this scene loaded beneath DispenseSyrup_Finish.
            RoutingUseCase.LoadScene(SceneName.DispenseSyrup_Finish.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }
        
        private void Initialize()
        {
        }
    }
}
