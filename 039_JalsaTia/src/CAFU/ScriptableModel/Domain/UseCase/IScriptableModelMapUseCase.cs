/*
 * Declares a use case that loads models of type TModel and then exposes them keyed by int.
 */
#region NameSpace
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.ScriptableModel.Domain.Model;
using CAFU.ScriptableModel.Domain.Repository;
#endregion

namespace CAFU.ScriptableModel.Domain.UseCase
{
    /// <see cref="IScriptableModelMap{TModel}"/>
    public interface IScriptableModelMapUseCase<TModel> : IUseCase
    {
        /// <summary>
        /// モデルをロードする
        /// </summary>
        void Load();

        /// <summary>
        /// The IDictionary indexer throws KeyNotFoundException for a missing key, so use
        /// TryGetValue when a key may be absent.
        /// </summary>
        IDictionary<int, TModel> ModelMap { get; }
    }
}
