/*
 * Declares an entity holding one integer score that can be read and written.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	public interface IHighestScoreEntity : IEntity
	{
		int Score { get; set; }
	}
}
