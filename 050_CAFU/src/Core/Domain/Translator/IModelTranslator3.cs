namespace CAFU.Core.Domain.Translator
{
    /// <summary>Makes a model from two inputs.</summary>
    public interface IModelTranslator<T1, T2, TModel> : ITranslator
    {
        TModel Translate(T1 entity1, T2 entity2);
    }
}
