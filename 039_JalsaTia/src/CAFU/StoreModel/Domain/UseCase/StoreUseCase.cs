/*
 * Persists a single model under one key of a key-value repository. Load has the repository load,
 * gets the entity for the key and turns it into Model through the model translator. Save turns
 * Model back into an entity, stores it under the key and has the repository save. Model is only
 * set by Load, so Save relies on an earlier Load. If Repository is null, Save still translates the
 * model but stores nothing, while Load would throw.
 */
using CAFU.Core.Data.Entity;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;

namespace CAFU.StoreModel.Domain.UseCase
{
    public class StoreUseCase<TModel, TEntity, TModelTranslator, TEntityTranslator> : IStoreUseCase<TModel>
        where TModel : IModel
        where TEntity : class, IEntity, new()
        where TModelTranslator : IModelTranslator<TEntity, TModel>, new()
        where TEntityTranslator : IEntityTranslator<TModel, TEntity>, new()
    {
        string KvsKey;
        IKeyValueRepository Repository;

        public StoreUseCase(IKeyValueRepository repository, string kvsKey)
        {
            Repository = repository;
            KvsKey = kvsKey;
            ModelTranslator = new TModelTranslator();
            EntityTranslator = new TEntityTranslator();
        }

        /// <summary>データ。</summary>
        public TModel Model { get; private set; }

        /// <summary>Model from Entity。</summary>
        TModelTranslator ModelTranslator { get; set; }
        /// <summary>Entity from Model。</summary>
        TEntityTranslator EntityTranslator { get; set; }

        public void Load()
        {
            Repository.Load();
            var entity = Repository.GetOrCreateEntity<TEntity>(KvsKey);
            // Model is replaced by a new instance each time, so references taken from an earlier
            // Load no longer follow the stored data.
            Model = ModelTranslator.Translate(entity);
        }

        public void Save()
        {
            // Save writes whatever Model currently holds, including changes made to it in memory
            // since Load.
            var entity = EntityTranslator.Translate(Model);
            Repository?.SetEntity(KvsKey, entity);
            Repository?.Save();
        }
    }
}
