/*
 * Remembers whether the tutorial has been watched. The factory builds the data store and both
 * translators, then calls Initialize, which loads the stored entity and translates it into the
 * model. Watched sets the flag to true and saves it straight away. Nothing here sets the flag back
 * to false.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using Data.DataStore;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.Translator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class TutorialUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<TutorialUseCase>
        {
            protected override void Initialize(TutorialUseCase instance)
            {
                base.Initialize(instance);

                // This default model is replaced by Initialize, so its contents are not used after
                // construction.
                instance.TutorialModel = new DefaultModelFactory<TutorialModel>().Create();
                instance.TutorialEntityTranslator = new TutorialEntityTranslator();
                instance.TutorialModelTranslator = new TutorialModelTranslator();
                instance.TutorialDataStore = new TutorialDataStore.Factory().Create();

                // This must come after the data store and model translator are assigned, because
                // Initialize reads both.
                instance.Initialize();
            }
        }

        private TutorialDataStore TutorialDataStore { get; set; }
        private TutorialModelTranslator TutorialModelTranslator { get; set; }
        private TutorialEntityTranslator TutorialEntityTranslator { get; set; }
        private ITutorialModel TutorialModel { get; set; }

        private void Initialize()
        {
            TutorialModel = TutorialModelTranslator.Translate(TutorialDataStore.Load());
        }
        
        public void Watched()
        {
            TutorialModel.Watched.Value = true;
            TutorialDataStore.Save(TutorialEntityTranslator.Translate(TutorialModel));
        }

        public IObservable<bool> OnChangeTutorialAsObservable()
        {
            return TutorialModel.Watched.AsObservable();
        }
    }
}
