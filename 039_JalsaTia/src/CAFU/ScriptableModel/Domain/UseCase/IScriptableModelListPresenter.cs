/*
 * Presenter exposing a list use case; unlike that use case, it requires TModel to implement
 * IModel.
 */
#region Namespace
using CAFU.Core.Domain.Model;
#endregion

namespace CAFU.ScriptableModel.Domain.UseCase
{
    public interface IScriptableModelListPresenter<TModel> where TModel : IModel
    {
        IScriptableModelListUseCase<TModel> ScriptableModelListUseCase { get; }
    }
}
