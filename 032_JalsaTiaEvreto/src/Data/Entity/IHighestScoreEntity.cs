/*
 * Stored highest score, read and written through IHighestScoreDataStore.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface IHighestScoreEntity : IEntity
  {
    int Score { get; set; }
  }
}
