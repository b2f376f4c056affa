/*
 * Loads a list entity from the container data store, translates each entry and indexes the
 * resulting models by PrimaryId for lookup. Until Load runs, the map is empty.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Flow.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;

namespace CAFU.Flow.Domain.UseCase
{
    public interface IModelMapUseCase<TModel> : IUseCase
    {
        IDictionary<int, TModel> Id2ModelMap { get; }

        void Load();
    }

    /// <summary>Maps the models of the entity list by their primary id.</summary>
    public class ModelMapUseCase<TModel, TEntity, TEntityList, TTranslator> : IModelMapUseCase<TModel>
        where TModel : IModel, IPrimaryId
        where TEntityList : IGenericEntityList<TEntity>
        where TTranslator : IModelTranslator<TEntity, TModel>, new()
    {
        public IDictionary<int, TModel> Id2ModelMap { get; private set; } = new Dictionary<int, TModel>();

        public void Load()
        {
            var list = new GenericRepository<TEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create().GetEntity();
            // ToDictionary throws when two models share a PrimaryId. The map is replaced whole, so
            // a caller holding the old map keeps the old entries.
            Id2ModelMap = list.List.Select(new TTranslator().Translate).ToDictionary(it => it.PrimaryId);
        }

        public class Factory : DefaultUseCaseFactory<ModelMapUseCase<TModel, TEntity, TEntityList, TTranslator>>
        {
        }
    }
}
