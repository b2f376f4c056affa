/*
 * A use case handing out one collect item model chosen at random.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface ICollectItemUseCase : IUseCase
  {
    ICollectItemModel GetCollectItemModelRandomly();
  }
}
