#region Namespace
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using CAFU.StoreModel.Domain.Repository;
#endregion

namespace CAFU.StoreModel.Domain.UseCase
{
    /// <see cref="IDictionaryStore{TModel}"/>
    public interface IDictionaryStoreUseCase<TModel> : IUseCase
    {
        /// <summary>
        /// モデルを保存する
        /// </summary>
        void Save();

        /// <summary>
        /// モデルを読み込む
        /// </summary>
        void Load();

        /// <summary>
        /// モデルのマップ
        /// </summary>
        IDictionary<int, TModel> ModelMap { get; }
    }
}
