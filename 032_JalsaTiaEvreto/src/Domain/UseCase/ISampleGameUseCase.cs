/*
 * Returns a scene name as a string, not as a SceneName value.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface ISampleGameUseCase : IUseCase
  {
    string GetSceneName();
  }
}
