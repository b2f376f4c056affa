/*
 * Presents the grading step at the end of a game. Start totals the player scores from the item map
 * before announcing Started, and then NextStep walks GradingStepProperty through its steps from
 * OfferedItem. At the last step NextStep stops the music and moves to the Finish scene instead of
 * advancing. Rank voices are picked at random among those matching a rank.
 */
using System;
using System.Linq;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using ExtraLinq;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Translator;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Util;
using JalsaTia.Common.Transition.Domain.UseCase;
using UnityEngine;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.Presenter.Grading
{
    public class GradingPresenter : ILazyEventHookPresenter,
        ITimelinePresenter<TimelineName.Grading, TimelineEntity.Grading>,
        IMusicPresenter<MusicName>,
        IButtonTransitionPresenter,
        IPlayerCharacterPresenter,
        IPlayerItemPresenter
    {
        /// <summary>
        /// Fires once from Start after the scores are summed.
        /// </summary>
        private ISubject<Unit> StartedSubject = new EmptyBehaviorSubject<Unit>();
        public IObservable<Unit> StartedAsObservable { get { return StartedSubject; } }
        /// <summary>
        /// Starts at OfferedItem and changes only through NextStep; subscribers of
        /// GradingStepAsObservable receive the current step as well as later changes.
        /// </summary>
        private ReactiveProperty<GradingStep> GradingStepProperty = new ReactiveProperty<GradingStep>(GradingStep.OfferedItem);
        public IObservable<GradingStep> GradingStepAsObservable { get { return GradingStepProperty; } }
        public TransitionUseCase TransitionUseCase { get; private set; }
        public IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; private set; }
        public IPlayerMapUseCase PlayerMapUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Grading, TimelineEntity.Grading> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IScriptableModelMapUseCase<CharacterModel> CharacterMapUseCase { get; private set; }
        public IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; private set; }
        /// <summary>
        /// Has no access modifier, so it is private; the nested Factory can still set it because
        /// nested types reach private members.
        /// </summary>
        IScriptableModelListUseCase<RankVoiceModel> RankVoiceListUseCase { get; set; }

        public class Factory : DefaultPresenterFactory<GradingPresenter>
        {
            protected override void Initialize(GradingPresenter instance)
            {
                base.Initialize(instance);

                // The round turn and player map use cases share this repository.
                var keyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.KeyValuePath);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoundTurnUseCase = new RoundTurnUseCase(keyValueRepository);
                instance.PlayerMapUseCase = new PlayerMapUseCase(keyValueRepository);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Grading, TimelineEntity.Grading>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.CharacterMapUseCase = new ScriptableModelMapUseCase<CharacterEntityList, CharacterEntity, CharacterModel, CharacterModelTranslator>();
                instance.ItemMapUseCase = new ScriptableModelMapUseCase<ItemEntityList, ItemEntity, ItemModel, ItemModelTranslator>();
                instance.RankVoiceListUseCase = new ScriptableModelListUseCase<RankVoiceEntityList, RankVoiceEntity, RankVoiceModel, RankVoiceModelTranslator>();
            }
        }

        public void Load()
        {
            RoundTurnUseCase.Load();
            PlayerMapUseCase.Load();
            CharacterMapUseCase.Load();
            ItemMapUseCase.Load();
            RankVoiceListUseCase.Load();
        }
        public IDisposable Start()
        {
            // Runs before Started fires, so subscribers see the summed scores; it reads the item
            // map that Load loads.
            PlayerMapUseCase.SummerizeScores(ItemMapUseCase.ModelMap);
            StartedSubject.OnNext(Unit.Default);
            // No subscriptions are made, so there is nothing to dispose.
            return Disposable.Empty;
        }
        public void NextStep()
        {
            // While steps remain it only advances; the last step is never passed, and calling
            // again there stops the music and transits to Finish.
            if (!GradingStepProperty.Value.IsLastStep())
            {
                GradingStepProperty.Value = GradingStepProperty.Value.NextStep();
            }
            else
            {
                MusicUseCase.Stop();
                TransitionUseCase.Transition(SceneName.Finish.ToFullQualifiedName());
            }
        }
        /// <summary>
        /// Filters the voices to the given rank, shuffles them and takes the first, giving a random
        /// match; if no voice has that rank, First throws InvalidOperationException.
        /// </summary>
        public AudioClip GetRandomRankVoices(int rank)
        {
            return RankVoiceListUseCase.ModelList
                .Where(model => model.Rank == rank)
                .Shuffle().First().Voice;
        }
    }
}
