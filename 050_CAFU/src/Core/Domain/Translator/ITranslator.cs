/*
 * Declares the translator marker and the one-input translators: IModelTranslator turns an entity
 * into a model, and IEntityTranslator turns a model into an entity.
 */
using CAFU.Core.Utility;

namespace CAFU.Core.Domain.Translator
{
    public interface ITranslator
    {
    }

    public interface IModelTranslator<TEntity, TModel> : ITranslator
    {
        TModel Translate(TEntity entity);
    }

    /// <summary>
    /// The type parameters come in the opposite order to IModelTranslator's: model first, then
    /// entity.
    /// </summary>
    public interface IEntityTranslator<TModel, TEntity> : ITranslator
    {
        TEntity Translate(TModel model);
    }

    public class DefaultTranslatorFactory<TTranslator> : DefaultFactory<TTranslator> where TTranslator : ITranslator, new()
    {
    }
}
