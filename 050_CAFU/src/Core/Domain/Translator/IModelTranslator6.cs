namespace CAFU.Core.Domain.Translator
{
    /// <summary>Makes a model from five inputs.</summary>
    public interface IModelTranslator<T1, T2, T3, T4, T5, TModel> : ITranslator
    {
        TModel Translate(T1 entity1, T2 entity2, T3 entity3, T4 entity4, T5 entity5);
    }
}
