/*
 * Tracks whether the game tutorial has been watched and stores that flag. The factory sets up the
 * translators and data store, then Initialize loads the saved entity and replaces the default
 * model with the translated one. Watched sets the flag and saves the model back through the entity
 * translator.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using Data.DataStore;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using JalsaTia.Brinenex.Domain.Translator;
using System;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class GameTutorialUseCase : ISingletonUseCase
    {
        private GameTutorialDataStore GameTutorialDataStore { get; set; }

        private GameTutorialModelTranslator GameTutorialModelTranslator { get; set; }

        private GameTutorialEntityTranslator GameTutorialEntityTranslator { get; set; }

        private IGameTutorialModel GameTutorialModel { get; set; }

        private void Initialize()
        {
            // This replaces the default model made by the factory. A subscription taken on the
            // earlier instance would keep following the discarded model.
            GameTutorialModel = GameTutorialModelTranslator.Translate(GameTutorialDataStore.Load());
        }

        public void Watched()
        {
            GameTutorialModel.Watched.Value = true;
            // The flag is set before saving, so the saved entity already records the tutorial as
            // watched.
            GameTutorialDataStore.Save(GameTutorialEntityTranslator.Translate(GameTutorialModel));
        }

        public IObservable<bool> OnChangeGameTutorialAsObservable()
        {
            return GameTutorialModel.Watched.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<GameTutorialUseCase>
        {
            protected override void Initialize(GameTutorialUseCase instance)
            {
                base.Initialize(instance);

                instance.GameTutorialModel = new DefaultModelFactory<GameTutorialModel>().Create();

                instance.GameTutorialEntityTranslator = new GameTutorialEntityTranslator();
                instance.GameTutorialModelTranslator = new GameTutorialModelTranslator();
                instance.GameTutorialDataStore = new GameTutorialDataStore.Factory().Create();

                // This must come after the data store and translators are assigned, because
                // Initialize uses both.
                instance.Initialize();
            }
        }
    }

}
