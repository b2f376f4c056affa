/*
 * Declares marker interfaces for use cases and singleton use cases, and a default factory for use
 * cases that have a parameterless constructor.
 */
using CAFU.Core.Utility;

namespace CAFU.Core.Domain.UseCase
{
    public interface IUseCase
    {
    }

    public interface ISingletonUseCase : IUseCase, ISingleton
    {
    }

    public class DefaultUseCaseFactory<TUseCase> : DefaultFactory<TUseCase> where TUseCase : IUseCase, new()
    {
    }
}

namespace CAFU.Core.Domain.View.Adapter { }

namespace CAFU.Core.Extension { }
