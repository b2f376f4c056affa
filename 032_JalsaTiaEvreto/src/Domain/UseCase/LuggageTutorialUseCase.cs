/*
 * Tracks whether the luggage tutorial has been watched and stores that flag persistently. The
 * Factory builds a default model, both translators and the data store, then calls Initialize.
 * Initialize replaces the default model with one translated from the stored entity. Watched sets
 * the flag and saves the model back through the entity translator, and
 * OnChangeLuggageTutorialAsObservable exposes the flag of the loaded model.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using Data.DataStore;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;
using UniRx;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class LuggageTutorialUseCase
        : ISingletonUseCase
    {
        private LuggageTutorialDataStore LuggageTutorialDataStore { get; set; }
        private LuggageTutorialModelTranslator LuggageTutorialModelTranslator { get; set; }
        private LuggageTutorialEntityTranslator LuggageTutorialEntityTranslator { get; set; }
        private ILuggageTutorialModel LuggageTutorialModel { get; set; }
        
        public void Watched()
        {
            LuggageTutorialModel.Watched.Value = true;
            // Saves right after setting the flag, translating the whole model into an entity.
            LuggageTutorialDataStore.Save(LuggageTutorialEntityTranslator.Translate(LuggageTutorialModel));
        }

        public IObservable<bool> OnChangeLuggageTutorialAsObservable()
        {
            return LuggageTutorialModel.Watched.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<LuggageTutorialUseCase>
        {
            protected override void Initialize(LuggageTutorialUseCase instance)
            {
                instance.LuggageTutorialModel = new DefaultModelFactory<LuggageTutorialModel>().Create();
                instance.LuggageTutorialEntityTranslator = new LuggageTutorialEntityTranslator();
                instance.LuggageTutorialModelTranslator = new LuggageTutorialModelTranslator();
                instance.LuggageTutorialDataStore = new LuggageTutorialDataStore.Factory().Create();

                // Must run after the data store and model translator are assigned, since
                // Initialize uses both. It overwrites the default model created a few lines above.
                instance.Initialize();
            }
        }

        private void Initialize()
        {
            // Subscribers should come after this, because they observe the property of the model
            // assigned here.
            LuggageTutorialModel = LuggageTutorialModelTranslator.Translate(LuggageTutorialDataStore.Load());
        }
    }
}
