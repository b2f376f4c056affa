/*
 * Generic use case that holds a list of TModel objects and owns a generic use case over the
 * entity-list type, which the constructor creates through its factory.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.UseCase;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using System.Collections.Generic;

namespace CAFU.ScriptableModel.Domain.UseCase
{
    public partial class ScriptableModelListUseCase<TEntityList, TEntity, TModel, TTranslator> : IScriptableModelListUseCase<TModel> where TEntityList : IGenericEntityList<TEntity> where TEntity : IGenericEntity where TModel : IModel where TTranslator : IModelTranslator<TEntity, TModel>, new()
    {
        IGenericUseCase<TEntityList> GenericUseCase;

        public ScriptableModelListUseCase()
        {
            GenericUseCase = new GenericUseCase<TEntityList>.Factory().Create();
        }

        /// <summary>
        /// The constructor never assigns this, so it stays null until something sets it; readers
        /// such as GetModelList then get null.
        /// </summary>
        public List<TModel> ModelList { get; set; }
    }
}
