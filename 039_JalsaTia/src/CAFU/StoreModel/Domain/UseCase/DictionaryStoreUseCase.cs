/*
 * Persists a set of models as one list entry in a key-value repository and exposes them as a map
 * keyed by each model's PrimaryId. Load has the repository load, reads the list stored under
 * kvsKey, turns each entity into a model with the model translator and indexes the results. Save
 * works in reverse: it turns every map value back into an entity, wraps the entities in one list
 * entity, stores it under the same key and has the repository save. ModelMap is null until Load
 * runs, so Load must come before Save.
 */
using CAFU.Core.Data.Entity;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.StoreModel.Utility;
using System.Collections.Generic;
using System.Linq;

namespace CAFU.StoreModel.Domain.UseCase
{
    public class DictionaryStoreUseCase<TModel, TEntity, TModelTranslator, TEntityTranslator>
        : IDictionaryStoreUseCase<TModel>
        where TModel : IModel, IPrimaryId
        where TEntity : class, IEntity, new()
        where TModelTranslator : IModelTranslator<TEntity, TModel>, new()
        where TEntityTranslator : IEntityTranslator<TModel, TEntity>, new()
    {
        /// <summary>
        /// Wrapper so the whole collection is stored as a single serializable entity under one key
        /// instead of one entry per model.
        /// </summary>
        [System.Serializable]
        internal class EntityList<TTEntity> : IEntity where TTEntity : IEntity
        {
            public List<TTEntity> List;
        }

        IKeyValueRepository repository;
        string kvsKey;

        TEntityTranslator EntityTranslator;
        TModelTranslator ModelTranslator;

        public DictionaryStoreUseCase(IKeyValueRepository repository, string kvsKey)
        {
            this.repository = repository;
            this.kvsKey = kvsKey;
            EntityTranslator = new TEntityTranslator();
            ModelTranslator = new TModelTranslator();
        }

        public IDictionary<int, TModel> ModelMap { get; private set; }

        public void Load()
        {
            repository.Load();
            // When nothing is stored under the key, or the stored List is null, the
            // null-conditional chain yields null and the map falls back to empty. ToDictionary
            // throws if two entities translate to models that share a PrimaryId.
            ModelMap = repository.GetEntity<EntityList<TEntity>>(kvsKey)?.List
                ?.Select(entity => ModelTranslator.Translate(entity)).ToDictionary(model => model.PrimaryId)
                ?? new Dictionary<int, TModel>();
        }

        public void Save()
        {
            // Entities are written in the order the dictionary enumerates its values; the stored
            // list order is not tied to PrimaryId.
            var list = ModelMap.Values
                .Select(model => EntityTranslator.Translate(model)).ToList();
            var entityList = new EntityList<TEntity> { List = list };
            repository.SetEntity(kvsKey, entityList);
            repository.Save();
        }
    }
}
