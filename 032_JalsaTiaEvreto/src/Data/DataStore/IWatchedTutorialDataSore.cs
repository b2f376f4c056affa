/*
 * Loads and saves the shared watched-tutorial entity, in Data.DataStore.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;

namespace Data.DataStore
{
  public interface IWatchedTutorialDataSore : IDataStore
  {
    IWatchedTutorialEntity Load();
    void Save(IWatchedTutorialEntity entity);
  }
}
