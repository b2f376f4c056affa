/*
 * Records, for each numeric id, whether a notification has been shown, and keeps that record in a
 * key-value store file. The factory creates the repository for Constant.KVSFilePath and loads it
 * before returning the instance. As a result, HasShown and Show work on stored data from the first
 * call. Show writes and saves on every call.
 */
using CAFU.Core.Data.Entity;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using JalsaTia.Top.Application;
using JalsaTia.Top.Data.Entity;
using UniRx;

namespace JalsaTia.Top.Domain.UseCase
{
    using Constant = JalsaTia.Top.Application.Constant;
    public class NotificationUseCase : INotificationUseCase
    {
        private IKeyValueRepository KeyValueRepository { get; set; }

        public bool HasShown(int id)
        {
            // The id's decimal text, for example 42 becoming "42", is the key, which Show also
            // uses.
            NotificationEntity entity = KeyValueRepository.GetOrCreateEntity<NotificationEntity>(id.ToString());
            return entity.Shown;
        }

        public void Show(int id)
        {
            NotificationEntity entity = KeyValueRepository.GetOrCreateEntity<NotificationEntity>(id.ToString());
            entity.Shown = true;
            KeyValueRepository.SetEntity(id.ToString(), entity);
            // Saves after every mark so the flag persists right away; calling Show again for the
            // same id rewrites the same entry.
            KeyValueRepository.Save();
        }

        private void Initialize()
        {
            KeyValueRepository.Load();
        }

        public class Factory : DefaultUseCaseFactory<NotificationUseCase>
        {
            protected override void Initialize(NotificationUseCase instance)
            {
                base.Initialize(instance);
                instance.KeyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constant.KVSFilePath);
                // Runs after the repository is assigned, because Initialize calls Load on it.
                instance.Initialize();
            }
        }
    }
}
