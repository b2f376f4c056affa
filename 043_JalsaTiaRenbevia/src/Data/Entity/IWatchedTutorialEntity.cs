/*
 * Declares an entity with one writable flag recording whether the tutorial was watched.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	public interface IWatchedTutorialEntity : IEntity
	{
		bool Watched { get; set; }
	}
}
