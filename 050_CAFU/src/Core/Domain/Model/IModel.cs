using System.Collections.Generic;
using CAFU.Core.Utility;

namespace CAFU.Core.Domain.Model
{
    public interface IModel
    {
    }

    public interface ISingletonModel : IModel, ISingleton
    {
    }

    /// <summary>A model that is a read-only list of models.</summary>
    public interface IListModel<out TModel> : IModel, IReadOnlyList<TModel>
    {
    }

    public class DefaultModelFactory<TModel> : DefaultFactory<TModel> where TModel : IModel, new()
    {
    }
}
