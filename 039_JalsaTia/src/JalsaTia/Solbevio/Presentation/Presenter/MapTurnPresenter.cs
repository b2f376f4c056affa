/*
 * Presenter for the map turn that bundles timeline, routing, turn state, round-turn, player-map
 * and character-map use cases behind several presenter interfaces. Its factory creates one
 * key-value repository and hands the same instance to the turn state, round-turn and player-map
 * use cases, so all three work against one store. Load needs the factory to have run first, since
 * it calls straight into those properties. Start pushes a signal to whatever subscribed to
 * StartedAsObservable.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Util;
using UnityEngine.SceneManagement;
using UniRx;
using TimelineName = JalsaTia.Solbevio.Application.Enumerates.TimelineName.MapTurn;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    public class MapTurnPresenter : ITimelinePresenter<TimelineName, MapTurn>, ILazyEventHookPresenter, IPlayerTurnStatePresenter, IPlayerCharacterPresenter, IPlayerPresenter
    {
        /// <summary>
        /// Readonly, and exposed only through StartedAsObservable, so outside code can subscribe
        /// but cannot push values into it.
        /// </summary>
        readonly ISubject<Unit> StartedSubject = new EmptyBehaviorSubject<Unit>();

        public ITimelineUseCase<TimelineName, MapTurn> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }
        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }
        public ITurnStateUseCase TurnStateUseCase { get; private set; }
        public IScriptableModelMapUseCase<CharacterModel> CharacterMapUseCase { get; private set; }

        public IObservable<Unit> StartedAsObservable => StartedSubject;

        public IDisposable Start()
        {
            // Start emits a single Unit and returns Disposable.Empty, so disposing the returned
            // value releases nothing.
            StartedSubject.OnNext(Unit.Default);
            return Disposable.Empty;
        }

        public void Load()
        {
            TurnStateUseCase.Load();
            RoundTurnUseCase.Load();
            PlayerMapUseCase.Load();
            CharacterMapUseCase.Load();
        }

        public void UnloadScene(Scene scene)
        {
            // Only the scene's name is handed to routing, not the Scene itself.
            RoutingUseCase.UnloadScene(scene.name);
        }

        public class Factory : DefaultPresenterFactory<MapTurnPresenter>
        {
            protected override void Initialize(MapTurnPresenter instance)
            {
                base.Initialize(instance);
                // A single repository at Constants.KeyValuePath, shared by the next three use
                // cases.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.TurnStateUseCase = new TurnStateUseCase(keyValueRepository);
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName, MapTurn>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.CharacterMapUseCase = new ScriptableModelMapUseCase<CharacterEntityList, CharacterEntity, CharacterModel, CharacterModelTranslator>();
            }
        }
    }
}
