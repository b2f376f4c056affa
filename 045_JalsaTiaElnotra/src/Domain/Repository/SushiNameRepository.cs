/*
 * Looks up the voice clip for a sushi type in a scene data store and wraps the type and clip in an
 * entity. The factory's Initialize must set the store first.
 */
using CAFU.Core.Domain.Repository;
using JetBrains.Annotations;
using JalsaTia.Elnotra.Data.DataStore;
using JalsaTia.Elnotra.Data.DataStore.Scene;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace  JalsaTia.Elnotra.Domain.Repository
{
    public class SushiNameRepository : IRepository
    {
        public class Factory : DefaultRepositoryFactory<SushiNameRepository>
        {
            protected override void Initialize([NotNull] SushiNameRepository instance)
            {
                base.Initialize(instance);

                // DataStore取得
                instance.SushiNameVoiceDataStore = DataStoreFactory.Create();
            }
        }

        /// <summary>
        /// Builds a new entity on each call. The clip is whatever the voice store returns for
        /// sushiType.
        /// </summary>
        public ISushiNameEntity GetSushiNameEntity(SushiType sushiType)
        {
            return new SushiNameEntity(
                    sushiType: sushiType
                  , clip: SushiNameVoiceDataStore.GetSushiNameVoice(sushiType)
                  );
        }

        /// <summary>
        /// Set once in Initialize from the static Instance of the scene voice store. It is read by
        /// each GetSushiNameEntity call.
        /// </summary>
        [NotNull]
        private ISushiNameVoiceDataStore SushiNameVoiceDataStore
        {
            get;
            set;
        }

        private static class DataStoreFactory
        {
            [NotNull]
            [Pure]
            public static ISushiNameVoiceDataStore Create()
            {
                return Data.DataStore.Scene.SushiNameVoiceDataStore.Instance;
            }
        }
    }
}
