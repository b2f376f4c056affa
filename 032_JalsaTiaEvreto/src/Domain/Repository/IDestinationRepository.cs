/*
 * Singleton destination repository whose only added member is Rewind.
 */
using CAFU.Core.Domain.Repository;

namespace JalsaTia.Evreto.Domain.Repository
{
  public interface IDestinationRepository : ISingletonRepository
  {
    void Rewind();
  }
}
