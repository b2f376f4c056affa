/*
 * Records, per name, whether something has been shown, in a key-value store at
 * Constants.ShownStatusPath that the Factory loads once at creation; both lookups and updates go
 * through GetOrCreateEntity.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Data.Entity;

namespace JalsaTia.Dalrevel.Domain.UseCase
{
    /// <inheritdoc />
    public class ShownStatusUseCase : IShownStatusUseCase
    {
        public class Factory : DefaultUseCaseFactory<ShownStatusUseCase>
        {
            protected override void Initialize(ShownStatusUseCase instance)
            {
                base.Initialize(instance);
                instance.KeyValueRepository = new DefaultKeyValueRepository.Factory().Create(Constants.ShownStatusPath);
                // Initialize must run after the repository is assigned, since it loads from it.
                instance.Initialize();
            }
        }

        private DefaultKeyValueRepository KeyValueRepository
        {
            get;
            set;
        }

        private void Initialize()
        {
            KeyValueRepository.Load();
        }

        /// <inheritdoc />
        public bool HasShown(string name)
        {
            var entity = KeyValueRepository.GetOrCreateEntity<ShownStatusEntity>(name);
            return entity.Shown;
        }

        /// <inheritdoc />
        public void Show(string name)
        {
            // The changed entity is written back and the store saved on every call, so the flag
            // persists as soon as Show returns.
            var entity = KeyValueRepository.GetOrCreateEntity<ShownStatusEntity>(name);
            entity.Shown = true;
            KeyValueRepository.SetEntity(name, entity);
            KeyValueRepository.Save();
        }
    }
}
