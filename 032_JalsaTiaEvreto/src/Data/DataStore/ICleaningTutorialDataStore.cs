/*
 * Persists the cleaning tutorial's Watched flag: Load returns an ICleaningTutorialEntity, Save
 * writes one.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;

namespace JalsaTia.Evreto.Data.DataStore
{
  public interface ICleaningTutorialDataStore : IDataStore
  {
    ICleaningTutorialEntity Load();
    void Save(ICleaningTutorialEntity entity);
  }
}
