using System.Linq;

namespace CAFU.ScriptableModel.Domain.UseCase
{
    public partial class ScriptableModelListUseCase<TEntityList, TEntity, TModel, TTranslator>
    {
        /// <summary>
        /// Translates the entity list asset into ModelList, in list order.
        /// </summary>
        public void Load()
        {
            ModelList = GenericUseCase.GetEntity().List.Select(new TTranslator().Translate).ToList();
        }
    }
}
