/*
 * Singleton that hands out one IServiceRequestModel per call, chosen at random.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface IServiceRequestUseCase : ISingletonUseCase
  {
    IServiceRequestModel GetServiceRequestModelRandomly();
  }
}
