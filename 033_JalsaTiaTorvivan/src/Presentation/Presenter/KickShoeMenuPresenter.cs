/*
 * Lets the kick-shoe menu scene save the chosen difficulty, find the timeline director for each
 * difficulty, and move to the menu or game scene. The nested Factory creates every use case and
 * fills the difficulty-to-timeline table, so an instance built any other way has null use cases
 * and an empty table. Load reads the difficulty store, and SelectDifficulty later writes to and
 * saves that same store through KeyValueUseCase.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torvivan.Data.Entity;
using static JalsaTia.Torvivan.Data.Entity.TimelineEntity;
using JalsaTia.Torvivan.Domain.Constants;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.UseCase;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine.Playables;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    public class KickShoeMenuPresenter : ITimelinePresenter<TimelineName.KickShoeMenu, KickShoeMenu>, IDialogControllablePresenter
    {
        /// <summary>
        /// Only SelectDifficulty sets this to true, and nothing in this class resets it, so once
        /// true it stays true for the life of the instance.
        /// </summary>
        public bool Selected;

        /// <summary>
        /// Filled only by Factory.Initialize with Easy, Normal and Hard, so looking up any other
        /// difficulty throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Domain.Enumerates.KickShoeMenu.Difficulty, TimelineName.KickShoeMenu> _selectedTimelineNames = new Dictionary<Domain.Enumerates.KickShoeMenu.Difficulty, TimelineName.KickShoeMenu>();

        private KickShoeMenuUseCase KickShoeMenuUseCase { get; set; }

        public ITimelineUseCase<TimelineName.KickShoeMenu, KickShoeMenu> TimelineUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        public IKeyValueUseCase KeyValueUseCase { get; set; }

        public void Load()
        {
            KeyValueUseCase.Load();
        }

        public IObservable<Unit> OnSelectCharacterAsObservable()
        {
            return KickShoeMenuUseCase.OnSelectCharacterAsObservable();
        }

        /// <summary>
        /// The routing use case is asked about the scene named "Common_Dialog", and
        /// AsUnitObservable drops the payload, so subscribers get only a signal that the scene was
        /// unloaded.
        /// </summary>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog")
                .AsUnitObservable();
        }

        /// <summary>
        /// The scene enum is first turned into its full qualified name, because the transition use
        /// case is given that name rather than the enum.
        /// </summary>
        public void TransitionToMenu()
        {
            var fullQualifiedSceneName = SceneName.Menu.GetFullQualifiedSceneName();
            TransitionUseCase.Transition(fullQualifiedSceneName);
        }

        /// <summary>
        /// The difficulty is wrapped in a DifficultyEntity under the kick-shoe key and saved at
        /// once, so a later scene that opens the same save path can read it. Selected is set only
        /// after Save returns, so if Save throws it stays false.
        /// </summary>
        public void SelectDifficulty(Domain.Enumerates.KickShoeMenu.Difficulty difficulty)
        {
            var saveKey = Constants.SELECTED_DIFFICULTY_SAVE_KEY_KICK_SHOE;
            var entity = new DifficultyEntity(difficulty);
            KeyValueUseCase.SetEntity(saveKey, entity);
            KeyValueUseCase.Save();
            Selected = true;
        }

        /// <summary>
        /// Example: Hard maps to SelectBear in the table, and the director for that timeline is
        /// returned; a difficulty that is not in the table throws.
        /// </summary>
        public PlayableDirector GetPlayableDirectorByDifficulty(Domain.Enumerates.KickShoeMenu.Difficulty difficulty)
        {
            var timelineName = _selectedTimelineNames[difficulty];
            return this.GetPlayableDirector(timelineName);
        }

        public void TransitionToGame()
        {
            var fullQualifiedSceneName = SceneName.KickShoe.GetFullQualifiedSceneName();
            TransitionUseCase.Transition(fullQualifiedSceneName);
        }

        public class Factory : DefaultPresenterFactory<KickShoeMenuPresenter>
        {
            protected override void Initialize(KickShoeMenuPresenter instance)
            {
                base.Initialize(instance);

                // Each presenter instance gets its own newly created use cases.
                instance.KickShoeMenuUseCase = new KickShoeMenuUseCase.Factory().Create();

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.KickShoeMenu, KickShoeMenu>.Factory().Create();

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                // This store uses SELECTED_DIFFICULTY_SAVE_PATH, which is the same path that
                // KickShoePresenter and KickShoeResultPresenter open for their difficulty stores.
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.SELECTED_DIFFICULTY_SAVE_PATH);

                // C# 7.0 以下では Dictionary<Enum, Any> が上手くシリアライズできない.
                // https://issuetracker.unity3d.com/issues/opening-an-assets-which-contains-dictionaryenumtimelinename-null-is-returned-when-getting-directorbasedictionary
                instance._selectedTimelineNames.Add(Domain.Enumerates.KickShoeMenu.Difficulty.Easy, TimelineName.KickShoeMenu.SelectSquirrel);
                // Dictionary.Add throws ArgumentException on a duplicate key, so each difficulty
                // can be added only once per instance.
                instance._selectedTimelineNames.Add(Domain.Enumerates.KickShoeMenu.Difficulty.Normal, TimelineName.KickShoeMenu.SelectRabbit);
                instance._selectedTimelineNames.Add(Domain.Enumerates.KickShoeMenu.Difficulty.Hard, TimelineName.KickShoeMenu.SelectBear);
            }
        }
    }
}
