/*
 * Loads and saves the stored highest score as an IHighestScoreEntity.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;

namespace Data.DataStore
{
  public interface IHighestScoreDataStore : IDataStore
  {
    IHighestScoreEntity Load();
    void Save(IHighestScoreEntity entity);
  }
}
