/*
 * Declares loading and saving of the highest-score entity through a data store.
 */
using JalsaTia.Renbevia.Data.Entity;
using CAFU.Core.Data.DataStore;

namespace JalsaTia.Renbevia.Data.DataStore
{
	public interface IHighestScoreDataStore : IDataStore
	{
		IHighestScoreEntity Load();
		void Save(IHighestScoreEntity entity);
	}
}
