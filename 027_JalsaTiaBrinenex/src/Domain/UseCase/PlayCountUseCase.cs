/*
 * Keeps a play counter that survives sessions. The factory builds the data store and both
 * translators, then calls Initialize, which replaces the default model with one translated from
 * the stored entity. Incrementing or decrementing changes the model's count and saves a translated
 * entity straight away, so the store holds the latest count after each change.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Brinenex.Data.DataStore;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.Translator;
using UniRx;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class PlayCountUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<PlayCountUseCase>
        {
            protected override void Initialize(PlayCountUseCase instance)
            {
                base.Initialize(instance);

                instance.PlayCountModel = new DefaultModelFactory<PlayCountModel>().Create();
                instance.PlayCountEntityTranslator = new PlayCountEntityTranslator();
                instance.PlayCountModelTranslator = new PlayCountModelTranslator();
                instance.PlayCountDataStore = new PlayCountDataStore.Factory().Create();

                // This must come after the data store and model translator are assigned, because
                // Initialize reads both.
                instance.Initialize();
            }
        }

        private PlayCountModelTranslator PlayCountModelTranslator { get; set; }
        private PlayCountEntityTranslator PlayCountEntityTranslator { get; set; }
        private IPlayCountDataStore PlayCountDataStore { get; set; }
        private IPlayCountModel PlayCountModel { get; set; }
        
        public IPlayCountModel GetPlayCountModel()
        {
            return PlayCountModel;
        }

        public void IncrementAndSave()
        {
            PlayCountModel.PlayCount.Value++;
            PlayCountDataStore.Save(PlayCountEntityTranslator.Translate(PlayCountModel));
        }

        public void DecrementAndSave()
        {
            // The count is not clamped, so decrementing from 0 gives -1 and that value is saved.
            PlayCountModel.PlayCount.Value--;
            PlayCountDataStore.Save(PlayCountEntityTranslator.Translate(PlayCountModel));
        }
        
        public IObservable<int> OnChangePlayCountAsObservable()
        {
            // ObserveEveryValueChanged checks PlayCount.Value once per frame and emits only when
            // the value has changed.
            return PlayCountModel.PlayCount.ObserveEveryValueChanged(x => x.Value).AsObservable();
        }
        
        private void Initialize()
        {
            PlayCountModel = PlayCountModelTranslator.Translate(PlayCountDataStore.Load());
        }
    }
}
