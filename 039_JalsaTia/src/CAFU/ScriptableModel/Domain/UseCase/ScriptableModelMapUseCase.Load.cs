using System.Linq;

namespace CAFU.ScriptableModel.Domain.UseCase
{
    public partial class ScriptableModelMapUseCase<TEntityList, TEntity, TModel, TModelTranslator>
    {
        /// <summary>
        /// Translates the entity list asset into ModelMap, keyed by each model's PrimaryId.
        /// </summary>
        public void Load()
        {
            ModelMap = GenericUseCase.GetEntity().List.Select(new TModelTranslator().Translate).ToDictionary(it => it.PrimaryId);
        }
    }
}
