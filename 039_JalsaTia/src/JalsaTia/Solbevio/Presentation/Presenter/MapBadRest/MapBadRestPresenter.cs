/*
 * Runs the map scene for a rest square. The nested Factory builds every use case, and player-map,
 * linear-map and round-turn share one key-value repository. Load brings in item, player,
 * linear-map, round-turn and rest-voice data. Start only signals StartedAsObservable. GetRestVoice
 * finds the rest attribute of the player's current square and returns the matching voice clip.
 * Close applies the rest, saves the three state use cases, then unloads the scene, so Load is
 * meant to run before GetRestVoice and Close.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.LinearMap.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using System;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using static JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Domain.UseCase.Spawn;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Util;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using MapBadRestEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity.MapBadRest;

namespace JalsaTia.Solbevio.Presentation.Presenter.MapBadRest
{
    public class MapBadRestPresenter : ITimelinePresenter<TimelineName.MapBadRest, MapBadRestEntity>,
        IPlayerItemPresenter,
        IButtonTransitionPresenter,
        ILazyEventHookPresenter,
        IClosePresenter,
        IPlayerMasuMapPresenter,
        IPlayerPresenter,
        IPlayerLinearMapPresenter
    {
        public ITimelineUseCase<TimelineName.MapBadRest, MapBadRestEntity> TimelineUseCase { get; private set; }

        public TransitionUseCase TransitionUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }

        public ILinearMapUseCase LinearMapUseCase { get; private set; }

        public IMasuMapUseCase MasuMapUseCase { get; private set; }

        public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }

        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }

        /// <summary>
        /// Private, unlike the other use cases; only the nested Factory assigns it.
        /// </summary>
        private IScriptableModelMapUseCase<RestVoiceModel> RestVoiceMapUseCase { get; set; }

        public IObservable<Unit> StartedAsObservable
        {
            get { return this.StartedSubject; }
        }

        /// <summary>
        /// Backs StartedAsObservable, and only Start pushes a value into it.
        /// </summary>
        private EmptyBehaviorSubject<Unit> StartedSubject = new EmptyBehaviorSubject<Unit>();

        public MapBadRestPresenter()
        {
        }

        /// <summary>
        /// MasuMapUseCase and the timeline, transition and routing use cases are not loaded here;
        /// MasuMapUseCase is only read in the Factory.
        /// </summary>
        public void Load()
        {
            this.ItemMapUseCase.Load();
            this.PlayerMapUseCase.Load();
            this.LinearMapUseCase.Load();
            this.RoundTurnUseCase.Load();
            this.RestVoiceMapUseCase.Load();
        }

        /// <summary>
        /// Writes back only the three use cases built on the shared key-value repository; the item
        /// and rest-voice maps are loaded but never saved.
        /// </summary>
        public void Save()
        {
            this.PlayerMapUseCase.Save();
            this.LinearMapUseCase.Save();
            this.RoundTurnUseCase.Save();
        }

        /// <summary>
        /// Emits once per call and returns Disposable.Empty, so the caller has nothing to tear
        /// down.
        /// </summary>
        public IDisposable Start()
        {
            this.StartedSubject.OnNext(Unit.Default);
            return Disposable.Empty;
        }

        public AudioClip GetRestVoice()
        {
            var restAttribute = this.GetCurrentPlayerMasuModel().GetAttribute<MasuAttributeRest>();
            // The rest type's integer value is the index, so a RestType whose value is 2 reads
            // ModelMap[2]; the rest-voice entries must line up with the enum values.
            return this.RestVoiceMapUseCase.ModelMap[(int)restAttribute.RestType].Voice;
        }

        public void Close(Scene scene)
        {
            // まわしたサイコロの目の数だけ進んだあと休むので、勝手に休む
            this.ProcessMasuRest();

            // Runs after ProcessMasuRest so its changes to the loaded state get stored, and before
            // the unload so the state is written while the scene is still loaded.
            this.Save();
            this.RoutingUseCase.UnloadScene(scene.name);
        }

        public class Factory : DefaultPresenterFactory<MapBadRestPresenter>
        {
            protected override void Initialize(MapBadRestPresenter instance)
            {
                base.Initialize(instance);

                // This single repository at Constants.KeyValuePath is passed to player-map,
                // linear-map and round-turn, so all three read and write the same store.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.MapBadRest, MapBadRestEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
                instance.MasuMapUseCase = new MasuMapUseCase();
                // MasuMapUseCase must be assigned first because its ModelMap.Count sizes the
                // linear map; if this line ran earlier, instance.MasuMapUseCase would still be
                // null.
                instance.LinearMapUseCase = new LinearMapUseCase(instance.MasuMapUseCase.ModelMap.Count, keyValueRepository);
                instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.RestVoiceMapUseCase = new ScriptableModelMapUseCase<RestVoiceEntityList, RestVoiceEntity, RestVoiceModel, RestVoiceModelTranslator>();
            }
        }
    }
}
