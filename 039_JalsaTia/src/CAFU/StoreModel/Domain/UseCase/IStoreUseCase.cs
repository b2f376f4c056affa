#region Namespace
using CAFU.Core.Domain.UseCase;
using CAFU.StoreModel.Domain.Model;
using CAFU.StoreModel.Domain.Repository;
#endregion

namespace CAFU.StoreModel.Domain.UseCase
{
    /// <see cref="IStore{TModel}"/>
    public interface IStoreUseCase<TModel> : IUseCase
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
        /// モデル
        /// </summary>
        TModel Model { get; }
    }
}
