/*
 * Presenter for the map tutorial. It exposes its timeline use case, reports and saves whether the
 * tutorial has been watched, and unloads scenes through routing. The Factory wires the timeline,
 * tutorial and routing use cases, with the tutorial use case backed by a key-value repository at
 * Constants.KeyValuePath. Start loads the tutorial and then emits StartedAsObservable, so views
 * that wait for that signal see the loaded state.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.UseCase;
using UniRx;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Presentation.Presenter {
    public class TutorialPresenter : ITimelinePresenter<TimelineName.MapTutorial, TimelineEntity.MapTutorial>, ILazyEventHookPresenter {

        /// <summary>
        /// A plain Subject does not replay, so subscribers added after Start miss the signal.
        /// </summary>
        private ISubject<Unit> StartedSubject = new Subject<Unit>();
        public ITimelineUseCase<TimelineName.MapTutorial, TimelineEntity.MapTutorial> TimelineUseCase { get; private set; }

        
        private ITutorialUseCase TutorialUseCase { get; set; }

        private RoutingUseCase RoutingUseCase { get; set; }
        

        public IDisposable Start() {

            // The load happens before the signal is sent.
            TutorialUseCase.Load();
            StartedSubject.OnNext(Unit.Default);
            // Start leaves nothing to dispose, so it returns an empty disposable.
            return Disposable.Empty;

        }
        
        public IObservable<Unit> StartedAsObservable => this.StartedSubject;

        
        #region Entity operation

        /// <summary>
        /// Reads the Watched flag from the tutorial use case's model.
        /// </summary>
        public bool HasWatchedTutorial() {

            return this.TutorialUseCase.Model.Watched;

        }
        
        /// <summary>
        /// Saving goes through the tutorial use case, which the Factory built on the key-value
        /// repository.
        /// </summary>
        public void SaveTutorialAsWatched() {

            this.TutorialUseCase.SaveAsWatched();

        }
        

        #endregion

        
        /// <summary>
        /// Unloads the scene by its name through the routing use case.
        /// </summary>
        public void UnloadScene(Scene scene) {
            this.RoutingUseCase.UnloadScene(scene.name);

        }

        
        #region Factory

        public class Factory : DefaultPresenterFactory<TutorialPresenter> {

            /// <summary>
            /// Runs the base Initialize first and then fills the use-case properties. Their setters
            /// are private, and the nested factory can still reach them.
            /// </summary>
            protected override void Initialize(TutorialPresenter instance) {

                base.Initialize(instance);

                // One repository is created per presenter at Constants.KeyValuePath and is passed
                // only to the tutorial use case.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapTutorial, TimelineEntity.MapTutorial>.Factory().Create();
                instance.TutorialUseCase = new TutorialUseCase(keyValueRepository);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

            }

        }

        #endregion
        
    }

}
