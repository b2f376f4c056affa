/*
 * Tracks whether the cleaning tutorial has been watched and persists that flag. The factory wires
 * up the data store and translators, then calls Initialize, which loads the saved entity and
 * translates it into the model. Watched sets the flag and saves the whole model back through the
 * entity translator. Subscribers observe the Watched value of the model loaded at construction.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Evreto.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class CleaningTutorialUseCase : ISingletonUseCase
    {
        private CleaningTutorialDataStore CleaningTutorialDataStore { get; set; }

        private CleaningTutorialModelTranslator CleaningTutorialModelTranslator { get; set; }

        private CleaningTutorialEntityTranslator CleaningTutorialEntityTranslator { get; set; }

        private ICleaningTutorialModel CleaningTutorialModel { get; set; }

        public class Factory : DefaultUseCaseFactory<CleaningTutorialUseCase>
        {
            protected override void Initialize(CleaningTutorialUseCase instance)
            {
                base.Initialize(instance);
                instance.CleaningTutorialModel = new DefaultModelFactory<CleaningTutorialModel>().Create();
                instance.CleaningTutorialEntityTranslator = new CleaningTutorialEntityTranslator();
                instance.CleaningTutorialModelTranslator = new CleaningTutorialModelTranslator();
                instance.CleaningTutorialDataStore = new CleaningTutorialDataStore.Factory().Create();
                // Must run after the data store and model translator are assigned above, because
                // Initialize uses both.
                instance.Initialize();
            }
        }

        private void Initialize()
        {
            // Replaces the model with one built from stored data, so later reads and subscriptions
            // see the saved flag.
            CleaningTutorialModel = CleaningTutorialModelTranslator.Translate(CleaningTutorialDataStore.Load());
        }

        public void Watched()
        {
            CleaningTutorialModel.Watched.Value = true;

            // Saving right after setting the flag keeps stored data in step with the model. The
            // saved entity is built from the full model, not only the flag.
            CleaningTutorialDataStore.Save(CleaningTutorialEntityTranslator.Translate(CleaningTutorialModel));
        }

        public IObservable<bool> OnChangeCleaningTutorialAsObservable()
        {
            // Subscriptions attach to the model held at call time, which is the one loaded by
            // Initialize.
            return CleaningTutorialModel.Watched.AsObservable();
        }
    }
}
