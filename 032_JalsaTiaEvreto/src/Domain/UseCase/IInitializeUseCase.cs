/*
 * Initialization use case exposing a single Rewind operation.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface IInitializeUseCase : IUseCase
  {
    void Rewind();
  }
}
