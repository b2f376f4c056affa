/*
 * Singleton game repository whose only added member is Rewind.
 */
using CAFU.Core.Domain.Repository;

namespace JalsaTia.Evreto.Domain.Repository
{
  public interface IGameRepository : ISingletonRepository
  {
    void Rewind();
  }
}
