/*
 * Extension methods that let any IScriptableModelListPresenter load its models and read them by
 * forwarding both calls to the presenter's ScriptableModelListUseCase. GetModelList hands back the
 * use case's own list object, so changes to it show up in the use case too.
 */
using CAFU.Core.Domain.Model;
using System.Collections.Generic;

namespace CAFU.ScriptableModel.Domain.UseCase
{
    public static class IScriptableModelListPresenterExtension
    {
        public static void Load<TModel>(this IScriptableModelListPresenter<TModel> presenter) where TModel : IModel
        {
            presenter.ScriptableModelListUseCase.Load();
        }

        public static List<TModel> GetModelList<TModel>(this IScriptableModelListPresenter<TModel> presenter) where TModel : IModel
        {
            return presenter.ScriptableModelListUseCase.ModelList;
        }
    }
}
