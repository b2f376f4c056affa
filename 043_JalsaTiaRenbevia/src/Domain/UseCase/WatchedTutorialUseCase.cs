/*
 * Records whether a given tutorial has been watched. Each subclass supplies a key, and the nested
 * Factory opens a data store for that key. Initialize then loads the stored entity into a model
 * whose HasWatched flag can be observed, and Watched sets the flag and writes it back.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Renbevia.Data.DataStore;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.Translator;
using UniRx;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public abstract class WatchedTutorialUseCase<TWatchedTutorialUseCase> : IWatchedTutorialUseCase
        where TWatchedTutorialUseCase : WatchedTutorialUseCase<TWatchedTutorialUseCase>, new()
    {
        protected abstract string WatchedKey { get; }
        IWatchedTutorialDataSore WatchedTutorialDataSore { get; set; }
        WatchedTutorialModelTranslator WatchedTutorialModelTranslator { get; set; }
        WatchedTutorialEntityTranslator WatchedTutorialEntityTranslator { get; set; }

        IWatchedTutorialModel WatchedTutorialModel { get; set; }

        void Initialize()
        {
            WatchedTutorialModel = WatchedTutorialModelTranslator.Translate(WatchedTutorialDataSore.Load());
        }

        public IObservable<bool> OnChangeHasWatchedAsObservable()
        {
            // The flag sends its current value on subscription, so a subscriber learns at once
            // whether the tutorial was already watched.
            return WatchedTutorialModel.HasWatched.AsObservable();
        }

        public void Watched()
        {
            WatchedTutorialModel.HasWatched.Value = true;
            // The flag is set before saving so the saved entity carries true; observers are
            // notified before the write.
            WatchedTutorialDataSore.Save(WatchedTutorialEntityTranslator.Translate(WatchedTutorialModel));
        }

        public class Factory : DefaultUseCaseFactory<TWatchedTutorialUseCase>
        {
            protected override void Initialize(TWatchedTutorialUseCase instance)
            {
                base.Initialize(instance);
                instance.WatchedTutorialEntityTranslator = new WatchedTutorialEntityTranslator();
                instance.WatchedTutorialModelTranslator = new WatchedTutorialModelTranslator();
                // WatchedKey is read from the new instance, so each subclass gets its own store,
                // opened before Initialize loads from it.
                instance.WatchedTutorialDataSore = new WatchedTutorialDataStore.Factory().Create(instance.WatchedKey);

                instance.Initialize();
            }
        }
    }

    public class WatchTransportGasTutorialUseCase : WatchedTutorialUseCase<WatchTransportGasTutorialUseCase>
    {
        protected override string WatchedKey => "WatchedTransportGasTutorial";
    }
}
