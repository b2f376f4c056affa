/*
 * Generic base for per-tutorial watched flags, persisted under a key that each subclass supplies.
 * The self-referencing type parameter lets the nested Factory create the concrete subclass while
 * still setting the base's private members. The Factory builds a default model, the translators
 * and a data store keyed by WatchedKey, then Initialize loads the stored entity into the model.
 * Watched sets the flag and saves it, and observers follow the flag through its observable.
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
    public abstract class WatchedTutorialUseCase<TWatchedTutorialUseCase>
        : IWatchedTutorialUseCase
        where TWatchedTutorialUseCase : WatchedTutorialUseCase<TWatchedTutorialUseCase>, new()
    {
        private IWatchedTutorialDataSore WatchedTutorialDataStore { get; set; }
        private WatchedTutorialModelTranslator WatchedTutorialModelTranslator { get; set; }
        private WatchedTutorialEntityTranslator WatchedTutorialEntityTranslator { get; set; }
        private IWatchedTutorialModel WatchedTutorialModel { get; set; }

        /// <summary>
        /// Read only by the Factory, as the key passed to the data store's Create.
        /// </summary>
        protected abstract string WatchedKey { get; }

        public void Watched()
        {
            WatchedTutorialModel.HasWatched.Value = true;
            // Persists immediately after the flag changes, translating the whole model into an
            // entity.
            WatchedTutorialDataStore.Save(WatchedTutorialEntityTranslator.Translate(WatchedTutorialModel));
        }

        public IObservable<bool> OnChangeHasWatchedTutorialAsObservable()
        {
            return WatchedTutorialModel.HasWatched.AsObservable();
        }

        public class Factory : DefaultUseCaseFactory<TWatchedTutorialUseCase>
        {
            protected override void Initialize(TWatchedTutorialUseCase instance)
            {
                instance.WatchedTutorialModel = new DefaultModelFactory<WatchedTutorialModel>().Create();
                instance.WatchedTutorialEntityTranslator = new WatchedTutorialEntityTranslator();
                instance.WatchedTutorialModelTranslator = new WatchedTutorialModelTranslator();
                // WatchedKey is overridden, so the concrete subclass's value is used here, e.g.
                // "WatchedAttendantTutorial".
                instance.WatchedTutorialDataStore = new WatchedTutorialDataStore.Factory().Create(instance.WatchedKey);

                // Must follow the data store assignment, since Initialize loads from it and
                // replaces the default model.
                instance.Initialize();
            }
        }

        private void Initialize()
        {
            WatchedTutorialModel = WatchedTutorialModelTranslator.Translate(WatchedTutorialDataStore.Load());
        }
    }
}
