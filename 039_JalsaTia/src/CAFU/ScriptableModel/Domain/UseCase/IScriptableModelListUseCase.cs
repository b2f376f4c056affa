/*
 * Declares a use case that loads models of type TModel and then exposes them as a list.
 */
#region Namespace
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.ScriptableModel.Domain.Model;
using CAFU.ScriptableModel.Domain.Repository;
#endregion

namespace CAFU.ScriptableModel.Domain.UseCase
{
    /// <see cref="IScriptableModelList{TModel}"/>
    public interface IScriptableModelListUseCase<TModel> : IUseCase
    {
        /// <summary>
        /// モデルをロードする
        /// </summary>
        void Load();

        /// <summary>
        /// A mutable List, so callers holding it can add, remove or reorder the loaded models in
        /// place.
        /// </summary>
        List<TModel> ModelList { get; }
    }
}
