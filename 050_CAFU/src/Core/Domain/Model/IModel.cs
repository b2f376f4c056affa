using CAFU.Core.Utility;

namespace CAFU.Core.Domain.Model
{
    public interface IModel
    {
    }

    public interface ISingletonModel : IModel, ISingleton
    {
    }

    public class DefaultModelFactory<TModel> : DefaultFactory<TModel> where TModel : IModel, new()
    {
    }
}
