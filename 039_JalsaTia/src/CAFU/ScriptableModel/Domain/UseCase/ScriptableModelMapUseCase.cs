/*
 * Generic use case that keeps models in an int-keyed dictionary and owns a generic use case over
 * the entity-list type. TModel must implement IPrimaryId, so each model carries its own key.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.UseCase;
using System.Collections.Generic;
using CAFU.ScriptableModel.Utility;

namespace CAFU.ScriptableModel.Domain.UseCase
{
    public partial class ScriptableModelMapUseCase<TEntityList, TEntity, TModel, TModelTranslator> : IScriptableModelMapUseCase<TModel> where TEntityList : IGenericEntityList<TEntity> where TEntity : IGenericEntity where TModel : IModel, IPrimaryId  where TModelTranslator : IModelTranslator<TEntity, TModel>, new()
    {
        IGenericUseCase<TEntityList> GenericUseCase;

        public ScriptableModelMapUseCase()
        {
            GenericUseCase = new GenericUseCase<TEntityList>.Factory().Create();
            // Starting with an empty map rather than null lets callers read or add entries right
            // after construction.
            ModelMap = new Dictionary<int, TModel>();
        }

        /// <summary>
        /// The private setter means outside code can change the map's entries but cannot swap in a
        /// different map.
        /// </summary>
        public IDictionary<int, TModel> ModelMap { get; private set; }
    }
}
