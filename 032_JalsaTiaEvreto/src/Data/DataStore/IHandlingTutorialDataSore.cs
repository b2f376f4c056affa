/*
 * Loads and saves the handling tutorial entity; declared in namespace Data.DataStore.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;

namespace Data.DataStore
{
  public interface IHandlingTutorialDataSore : IDataStore
  {
    IHandlingTutorialEntity Load();
    void Save(IHandlingTutorialEntity entity);
  }
}
