/*
 * Serves the map scene where the player rolls the dice. SetDiceValue forwards a rolled number to
 * subscribers of DiceValueAsObservable, and Start announces through StartedAsObservable that the
 * scene has begun. The nested Factory builds the use cases and gives round-turn, player-map,
 * linear-map and turn-state one shared key-value repository. Load and Save handle those same four
 * in the same order. Nothing in this class acts on the dice value; it only passes it on.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Domain.UseCase;
using System;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Domain.UseCase.Spawn;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Util;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using UniRx;
using MapDiceEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity.MapDice;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapDice
{
    public class MapDicePresenter : ITimelinePresenter<TimelineName.MapDice, MapDiceEntity>,
        IPlayerDiceRollReceivePresenter,
        IButtonTransitionPresenter,
        ILazyEventHookPresenter,
        IPlayerPresenter
    {
        public ITimelineUseCase<TimelineName.MapDice, MapDiceEntity> TimelineUseCase { get; set; }

        public TransitionUseCase TransitionUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public IMasuMapUseCase MasuMapUseCase { get; private set; }

        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }

        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }

        public ILinearMapUseCase LinearMapUseCase { get; private set; }

        public ITurnStateUseCase TurnStateUseCase { get; private set; }

        /// <summary>
        /// This is the same object DiceValueAsObservable returns, so a value pushed through
        /// SetDiceValue or straight into this public subject reaches the same subscribers.
        /// </summary>
        public ISubject<int> DiceValueSubject { get; } = new EmptyBehaviorSubject<int>();

        public IObservable<int> DiceValueAsObservable
        {
            get { return this.DiceValueSubject; }
        }

        private ISubject<Unit> StartedSubject { get; } = new EmptyBehaviorSubject<Unit>();

        public IObservable<Unit> StartedAsObservable
        {
            get { return this.StartedSubject; }
        }

        /// <summary>
        /// MasuMapUseCase is not loaded here; the Factory only reads its ModelMap count to size the
        /// linear map.
        /// </summary>
        public void Load()
        {
            this.RoundTurnUseCase.Load();
            this.PlayerMapUseCase.Load();
            this.LinearMapUseCase.Load();
            this.TurnStateUseCase.Load();
        }

        public void Save()
        {
            this.RoundTurnUseCase.Save();
            this.PlayerMapUseCase.Save();
            this.LinearMapUseCase.Save();
            this.TurnStateUseCase.Save();
        }

        /// <summary>
        /// For example, SetDiceValue(4) emits 4 to every current subscriber of
        /// DiceValueAsObservable.
        /// </summary>
        public void SetDiceValue(int diceValue)
        {
            this.DiceValueSubject.OnNext(diceValue);
        }

        /// <summary>
        /// Signals the start and returns Disposable.Empty, so there is nothing to dispose.
        /// </summary>
        public IDisposable Start()
        {
            this.StartedSubject.OnNext(Unit.Default);
            return Disposable.Empty;
        }

        public class Factory : DefaultPresenterFactory<MapDicePresenter>
        {
            protected override void Initialize(MapDicePresenter instance)
            {
                base.Initialize(instance);
                // One repository at Constants.KeyValuePath is shared by the four use cases that
                // Load and Save handle, so they all use the same store.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapDice, MapDiceEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MasuMapUseCase = new MasuMapUseCase();
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
                // Depends on the line above it: MasuMapUseCase must already exist, or reading its
                // ModelMap.Count fails on null.
                instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
                // Turn state is kept in the same repository, so Save also stores it alongside
                // round, player and linear-map state.
                instance.TurnStateUseCase = new TurnStateUseCase(keyValueRepository); 
            }
        }
    }
}
