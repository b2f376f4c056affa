/*
 * Loads and saves the luggage tutorial's Watched entity, in Data.DataStore.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;

namespace Data.DataStore
{
  public interface ILuggageTutorialDataSore : IDataStore
  {
    ILuggageTutorialEntity Load();
    void Save(ILuggageTutorialEntity entity);
  }
}
