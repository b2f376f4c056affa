/*
 * Declares loading and saving of the entity that records whether the tutorial was watched.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Data.DataStore
{
	public interface IWatchedTutorialDataSore : IDataStore
	{
		IWatchedTutorialEntity Load();
		void Save(IWatchedTutorialEntity entity);
	}
}
