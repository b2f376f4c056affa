/*
 * Runs a tablet-dispensing scene in which the player drags tablets into trays. The factory wires
 * the use cases and the tray repository, then builds one picking use case per tray, indexed by
 * tray number. StartScene starts music and an intro timeline. When that timeline stops, the
 * presenter signals OnPreparePlaying, sets the tablet and guide animator states and starts
 * watching the trays. Once every tray reports it is filled, a shared bool state turns true, a
 * result is logged to analytics and a folder timeline plays; when that stops, OnPrepareFolding
 * fires.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.UseCase;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.AnimatorParameterName.DispenseTablet;


namespace JalsaTia.SolraRio.Presentation.Presenter
{
    public class DispenseTabletPresenter :
        ITimelinePresenter<Domain.Enumerates.TimelineName.DispenseTablet, Data.Entity.TimelineEntity.DispenseTablet>,
        CAFU.Music.Presentation.Presenter.IMusicPresenter<Domain.Enumerates.MusicName>,
        IPresenter
    {
        public class Factory : DefaultPresenterFactory<DispenseTabletPresenter>
        {
			protected override void Initialize(DispenseTabletPresenter instance)
			{
				// Base setup runs first and instance.Initialize runs last, because Initialize
				// reads TabletTrayRepository and GuideAnimatorStateUseCase, which must already be
				// assigned here.
				base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<
                    Domain.Enumerates.TimelineName.DispenseTablet, Data.Entity.TimelineEntity.DispenseTablet>.Factory().Create();
                instance.MusicUseCase = new CAFU.Music.Domain.UseCase.MusicUseCase<Domain.Enumerates.MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TabletPrescriptionUseCase = new TabletPrescriptionUseCase.Factory().Create();
                instance.TabletTrayRepository =
                    new GenericRepository<TabletTrayEntity, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.TabletAnimatorStateUseCase = new GenericStateUseCase<Tablet>.Factory().Create();
                instance.GuideAnimatorStateUseCase = new GenericStateUseCase<Guide>.Factory().Create();
                instance.AllDrugsFilledUseCase = new GenericStateUseCase<bool>.Factory().Create();

                instance.Initialize();
            }
        }

        // ITimelinePresenter<TimelineName, TimelineEntity>
        public ITimelineUseCase<Domain.Enumerates.TimelineName.DispenseTablet, Data.Entity.TimelineEntity.DispenseTablet> TimelineUseCase { get; private set; }

        // IMusicPresenter<MusicName>
        public IMusicUseCase<Domain.Enumerates.MusicName> MusicUseCase { get; private set; }

        private RoutingUseCase RoutingUseCase { get; set; }

        /// <summary>
        /// Passed as the scene name to the analytics result event once all trays are filled.
        /// </summary>
        public string AnalyticsSceneName => "dispense_tablet";

        private TabletPrescriptionUseCase TabletPrescriptionUseCase { get; set; }

        private IGenericRepository<TabletTrayEntity> TabletTrayRepository { get; set; }

        /// <summary>
        /// Holds one entry per tray, and entry i has TrayIndex i. Every method taking a trayIndex
        /// indexes this list directly, so an index outside 0 to TrayCount-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private List<PickTabletToTrayUseCase> PickTabletUseCases { get; set; }

        private GenericStateUseCase<Domain.Enumerates.AnimatorParameterName.DispenseTablet.Tablet> TabletAnimatorStateUseCase { get; set; }

        private GenericStateUseCase<Domain.Enumerates.AnimatorParameterName.DispenseTablet.Guide> GuideAnimatorStateUseCase { get; set; }

        /// <summary>
        /// Reads the repository entity on every access, so the loops below query it on each
        /// iteration.
        /// </summary>
        private int TrayCount
        {
            get
            {
                return TabletTrayRepository.GetEntity().TrayCount;
            }
        }

        private Subject<Unit> OnPreparePlaying { get; set; }
        /// <summary>
        /// The subject emits once and completes when the intro timeline stops. Under UniRx Subject
        /// behaviour, a subscriber that arrives after completion receives only OnCompleted.
        /// </summary>
        public IObservable<Unit> OnPreparePlayingObservable()
        {
            return OnPreparePlaying.AsObservable();
        }

        private Subject<Unit> OnPrepareFolding { get; set; }
        public IObservable<Unit> OnPrepareFoldingObservable()
        {
            return OnPrepareFolding.AsObservable();
        }

        public ITabletModel GetPrescribedTabletModel(int index)
        {
            return TabletPrescriptionUseCase.GetTabletModel(index);
        }

        public ITabletModel GetTrayTabletModel(int index)
        {
            return TabletPrescriptionUseCase.GetTabletModel(index);
        }

        private GenericStateUseCase<bool> AllDrugsFilledUseCase { get; set; }
        /// <summary>
        /// Only transitions to true pass, so subscribers see a single completion signal and never a
        /// change back to false.
        /// </summary>
        public IObservable<Unit> OnAllDrugsFilledObservable()
        {
            return AllDrugsFilledUseCase.OnChangeAsObservable()
                .Where(state => state)
                .AsUnitObservable();
        }

        public void StartScene()
        {
            MusicUseCase.Play(Domain.Enumerates.MusicName.bgm3, true, true);
            PlayShowTimeline();
        }

        private void PlayShowTimeline()
        {
            // The stop subscription is attached before Play, so the handler is in place when the
            // timeline ends.
            var showPlayabeDirector = this.GetPlayableDirector(Domain.Enumerates.TimelineName.DispenseTablet.Show);

            showPlayabeDirector
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    PrepareFillTablets();
                });

            showPlayabeDirector.Play();
        }

        private void PrepareFillTablets()
        {
            // Completing right after the single OnNext makes this a one-shot notification for the
            // scene.
            OnPreparePlaying.OnNext(Unit.Default);
            OnPreparePlaying.OnCompleted();

            // Before any drag starts, the tablet animator waits and the guide is shown.
            // StartDragging reverses both.
            TabletAnimatorStateUseCase.Change(Tablet.Wait);
            GuideAnimatorStateUseCase.Change(Guide.Show);

            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

            StartObservingAllDrugsFilled();
        }

        private void StartObservingAllDrugsFilled()
        {
            // Each tray's all-filled stream is combined with Zip, which emits only after every
            // source has produced a value. With 3 trays, the subscription fires once trays 0, 1
            // and 2 have each reported being filled at least once, whatever order they fill in.
            var drugFilledObservables = new List<IObservable<Unit>>(TrayCount);

            for (var i = 0; i < TrayCount; i++)
            {
                drugFilledObservables.Add(PickTabletUseCases[i].OnTrayAllDrugsFilledObservable());
            }

            drugFilledObservables
                .Zip()
                .Subscribe(_ =>
                {
                    // This shared flag is read by FinishDragging and drives
                    // OnAllDrugsFilledObservable.
                    AllDrugsFilledUseCase.Change(true);
                    
                    FirebaseAnalytics<JalsaTia.SolraRio.Utility.FirebaseAnalytics>
                        .Instance
                        .LogEventResult(AnalyticsSceneName, true);

                    // The folder timeline starts only after the flag is set and the result is
                    // logged.
                    PlayTabletFolderTimeline();
                });
        }

        private void PlayTabletFolderTimeline()
        {
            var folderPlayabeDirector = this.GetPlayableDirector(Domain.Enumerates.TimelineName.DispenseTablet.TabletFolder);

            folderPlayabeDirector
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Fired once and then completed when the folder timeline stops, marking the
                    // end of the dispensing flow.
                    OnPrepareFolding.OnNext(Unit.Default);
                    OnPrepareFolding.OnCompleted();
                });

            folderPlayabeDirector.Play();
        }

        public void StartDragging()
        {
            // While a drag is in progress, the tablet animation stops and the guide hides. Every
            // tray's use case is then told that picking has started.
            TabletAnimatorStateUseCase.Change(Tablet.Stop);
            GuideAnimatorStateUseCase.Change(Guide.Hide);

            PickTabletUseCases
                .ForEach(useCase =>
                {
                    useCase.StartPicking();
                });
        }

        public IObservable<Domain.Enumerates.AnimatorParameterName.DispenseTablet.Tablet> OnChangeTabletAnimatorState()
        {
            return TabletAnimatorStateUseCase.OnChangeAsObservable();
        }

        public IObservable<Domain.Enumerates.AnimatorParameterName.DispenseTablet.Guide> OnChangeGuideAnimatorState()
        {
            return GuideAnimatorStateUseCase.OnChangeAsObservable();
        }

        public void DropTabletInTray(int trayIndex, Domain.Enumerates.TabletType tabletType)
        {
            // Forwards the drop to the use case owning that tray. That use case decides whether
            // the drop produces a filled, correct or incorrect event.
            PickTabletUseCases[trayIndex].DropTabletInTray(tabletType);
        }

        public void DropTabletOutFromTray(int trayIndex, Domain.Enumerates.TabletType tabletType)
        {
            PickTabletUseCases[trayIndex].DropTabletOutFromTray(tabletType);
        }

        public void FinishDragging()
        {
            // Every tray ends picking, even trays that received no drop.
            PickTabletUseCases
                .ForEach(useCase =>
                {
                    useCase.FinishPicking();
                });

            // Once all trays are filled, the tablet animator is left in Stop rather than returning
            // to Wait.
            if (!AllDrugsFilledUseCase.GetCurrent())
            {
                TabletAnimatorStateUseCase.Change(Tablet.Wait);
            }
        }

        /// <summary>
        /// トレイN、薬Mに正しい薬が入った世界 or 間違った薬が入った世界
        /// </summary>
        public IObservable<Unit> OnTrayDrugFilledObservable(int trayIndex, int drugIndex)
        {
            // Emits for the given drug slot of that tray, whether the tablet dropped there was
            // right or wrong.
            return PickTabletUseCases[trayIndex].OnTrayDrugFilledObservable(drugIndex);
        }

        /// <summary>
        /// トレイと薬が正しい世界
        /// </summary>
        public IObservable<AudioClip> OnTrayDrugCorrectFilledObservable(int trayIndex)
        {
            return PickTabletUseCases[trayIndex].OnTrayCorrectDrugFilledObservable().Select(_ => 
            {
                // The clip is read from the tray entity each time an event arrives, not captured
                // when the stream is built.
                return TabletTrayRepository.GetEntity().CorrectSE;
            });
        }

        /// <summary>
        /// トレイと薬が間違った世界
        /// </summary>
        public IObservable<AudioClip> OnTrayDrugIncorrectFilledObservable(int trayIndex)
        {
            return PickTabletUseCases[trayIndex].OnTrayIncorrectDrugFilledObservable().Select(_ =>
            {
                return TabletTrayRepository.GetEntity().IncorrectSE;
            });
        }

        /// <summary>
        /// This overload merges the incorrect-fill events of all trays into one stream, so any
        /// wrong drop in any tray emits a Unit.
        /// </summary>
        public IObservable<Unit> OnTrayDrugIncorrectFilledObservable()
        {
            var observables = new List<IObservable<Unit>>(TrayCount);

            for (var i = 0; i < TrayCount; i++)
            {
                observables.Add(PickTabletUseCases[i].OnTrayIncorrectDrugFilledObservable());
            }

            return Observable.Merge(observables);
        }

        public void OnTapButtonPlay()
        {
            // The play button goes straight to the finish scene.
            RouteToPrescribeTabletFinish();
        }

        public void RouteToPrescribeTabletFinish()
        {
            // Additive loading keeps this scene loaded while the finish scene is added on top.
            RoutingUseCase.LoadScene(
                Domain.Enumerates.SceneName.DispenseTablet_Finish.GetFullQualifiedSceneName(), 
                LoadSceneMode.Additive);
        }

        private void Initialize()
        {
            // The tray count is read once here to size the list. TrayCount later re-reads the
            // entity and is expected to give the same number.
            var trayCount = TabletTrayRepository.GetEntity().TrayCount;
            PickTabletUseCases = new List<PickTabletToTrayUseCase>(trayCount);
            for (var i = 0; i < trayCount; i++)
            {
                var useCase = new PickTabletToTrayUseCase.Factory().Create();
                // Setting TrayIndex ties each use case to its position in PickTabletUseCases.
                useCase.TrayIndex = i;

                PickTabletUseCases.Add(useCase);
            }

            // Both subjects are created here, before any timeline can stop and push values into
            // them.
            OnPreparePlaying = new Subject<Unit>();
            OnPrepareFolding = new Subject<Unit>();

            // The guide starts hidden and is first shown in PrepareFillTablets, after the intro
            // timeline.
            GuideAnimatorStateUseCase.Change(Guide.Hide);
        }
    }
}
