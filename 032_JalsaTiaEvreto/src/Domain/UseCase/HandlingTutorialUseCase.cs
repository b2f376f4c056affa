/*
 * Tracks whether the handling tutorial has been watched and persists that flag. The factory wires
 * up the data store and translators, then calls Initialize, which loads the saved entity into the
 * model. Watched sets the flag and saves the model back through the entity translator. Subscribers
 * observe the Watched value of the model loaded at construction.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using Data.DataStore;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class HandlingTutorialUseCase : ISingletonUseCase
    {
        private HandlingTutorialDataStore HandlingTutorialDataStore { get; set; }

        private HandlingTutorialModelTranslator HandlingTutorialModelTranslator { get; set; }

        private HandlingTutorialEntityTranslator HandlingTutorialEntityTranslator { get; set; }

        private IHandlingTutorialModel HandlingTutorialModel { get; set; }

        public class Factory : DefaultUseCaseFactory<HandlingTutorialUseCase>
        {
            protected override void Initialize(HandlingTutorialUseCase instance)
            {
                base.Initialize(instance);
                instance.HandlingTutorialModel = new DefaultModelFactory<HandlingTutorialModel>().Create();
                instance.HandlingTutorialEntityTranslator = new HandlingTutorialEntityTranslator();
                instance.HandlingTutorialModelTranslator = new HandlingTutorialModelTranslator();
                instance.HandlingTutorialDataStore = new HandlingTutorialDataStore.Factory().Create();
                // Must come after the data store and model translator are assigned, because
                // Initialize reads through both.
                instance.Initialize();
            }
        }

        private void Initialize()
        {
            // Replaces the model with one translated from stored data, so the saved flag is in
            // effect before any caller subscribes.
            HandlingTutorialModel = HandlingTutorialModelTranslator.Translate(HandlingTutorialDataStore.Load());
        }

        public void Watched()
        {
            HandlingTutorialModel.Watched.Value = true;

            // The entity is rebuilt from the whole model and saved immediately, so the stored flag
            // matches the model.
            HandlingTutorialDataStore.Save(HandlingTutorialEntityTranslator.Translate(HandlingTutorialModel));
        }

        public IObservable<bool> OnChangeHandlingTutorialAsObservable()
        {
            // Bound to the model held when this is called, which is the loaded one.
            return HandlingTutorialModel.Watched.AsObservable();
        }
    }
}
