/*
 * State use case variant marked as a singleton use case.
 */
using CAFU.Core.Domain.UseCase;

namespace CAFU.Generics.Domain.UseCase
{
    public interface ISingletonGenericStateUseCase<T> : IGenericStateUseCase<T>, ISingletonUseCase
    {
    }

    /// <summary>One state per T, shared across scenes.</summary>
    public class SingletonGenericStateUseCase<T> : GenericStateUseCase<T>, ISingletonGenericStateUseCase<T>
    {
        /// <summary>
        /// Hides the base Factory so that this type, not GenericStateUseCase&lt;T&gt;, is what gets
        /// built.
        /// </summary>
        public new class Factory : DefaultUseCaseFactory<SingletonGenericStateUseCase<T>>
        {
        }
    }
}
