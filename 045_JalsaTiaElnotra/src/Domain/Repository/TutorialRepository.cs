/*
 * Reads and sets the tutorial-watched flag through a preference data store, wrapping the read
 * value in an entity. The factory's Initialize must set the store before either method is called.
 */
using CAFU.Core.Domain.Repository;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Data.DataStore;
using JalsaTia.Elnotra.Data.DataStore.Preference;
using JalsaTia.Elnotra.Data.Entity;

namespace JalsaTia.Elnotra.Domain.Repository
{
    public class TutorialRepository : IRepository
    {
        public class Factory : DefaultRepositoryFactory<TutorialRepository>
        {
            protected override void Initialize([NotNull] TutorialRepository instance)
            {
                base.Initialize(instance);

                // DataStore取得
                instance.TutorialDataStore = DataStoreFactory.Create();
            }
        }

        /// <summary>
        /// Passes straight to the store. No value is given, so the call can only mark the tutorial
        /// as watched, not clear it.
        /// </summary>
        public void SetWatchedTutorial()
        {
            TutorialDataStore.SetWatchedTutorial();
        }

        /// <summary>
        /// Reads the flag from the store on every call and builds a fresh entity from it, so a
        /// change made by SetWatchedTutorial shows on the next call.
        /// </summary>
        public ITutorialEntity GetTutorialEntity()
        {
            return new TutorialEntity(
                watchedTutorial: TutorialDataStore.GetWatchedTutorial()
            );
        }

        [NotNull]
        private ITutorialDataStore TutorialDataStore { get; set; }

        private static class DataStoreFactory
        {
            [NotNull]
            [Pure]
            public static ITutorialDataStore Create()
            {
                return Data.DataStore.Preference.TutorialDataStore.Instance;
            }
        }
    }
}
