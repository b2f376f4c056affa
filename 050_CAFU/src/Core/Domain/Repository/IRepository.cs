/*
 * Declares marker interfaces for repositories and singleton repositories, plus a default factory
 * for repositories that have a parameterless constructor.
 */
using CAFU.Core.Utility;

namespace CAFU.Core.Domain.Repository
{
    public interface IRepository
    {
    }

    public interface ISingletonRepository : IRepository, ISingleton
    {
    }

    public class DefaultRepositoryFactory<TRepository> : DefaultFactory<TRepository> where TRepository : IRepository, new()
    {
    }
}
