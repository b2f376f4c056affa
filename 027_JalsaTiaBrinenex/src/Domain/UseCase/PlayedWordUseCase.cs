/*
 * Records which word keys have been played by passing each existence check, addition and removal
 * to a played-word list data store that the factory creates.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Data.DataStore;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class PlayedWordUseCase : IPlayedWordUseCase
    {
        public class Factory : DefaultUseCaseFactory<PlayedWordUseCase>
        {
            protected override void Initialize(PlayedWordUseCase instance)
            {
                base.Initialize(instance);

                instance.PlayedWordListDataStore = new PlayedWordListDataStore.Factory().Create();
            }
        }

        private IPlayedWordListDataStore PlayedWordListDataStore { get; set; }
        
        /// <summary>
        /// How duplicate or missing keys are handled is decided by the data store; this class adds
        /// no checks.
        /// </summary>
        public bool Exists(string key)
        {
            return PlayedWordListDataStore.Exists(key);
        }

        public void Add(string key)
        {
            PlayedWordListDataStore.Add(key);
        }

        public void Remove(string key)
        {
            PlayedWordListDataStore.Remove(key);
        }
    }
}
