namespace CAFU.Core.Domain.Translator
{
    public interface IModelTranslator<TEntity1, TEntity2, TModel> : ITranslator
    {
        TModel Translate(TEntity1 entity1, TEntity2 entity2);
    }
}
