/*
 * Use case that reads one entity type from the default container data store.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;

namespace CAFU.Generics.Domain.UseCase
{
    public interface IGenericUseCase<TEntity> : IUseCase
    {
        TEntity GetEntity();
    }

    /// <summary>Gives the entity held by the default container data store.</summary>
    public class GenericUseCase<TEntity> : IGenericUseCase<TEntity>
    {
        /// <summary>
        /// Made once along with the use case; each GetEntity still resolves through the data store.
        /// </summary>
        private IGenericRepository<TEntity> Repository { get; } = new GenericRepository<TEntity>.Factory().Create();

        public TEntity GetEntity()
        {
            return Repository.GetEntity();
        }

        public class Factory : DefaultUseCaseFactory<GenericUseCase<TEntity>>
        {
        }
    }
}
