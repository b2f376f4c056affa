/*
 * Declares read-only integer house counts for the top and bottom sides and the first view.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	public interface ITransportGasEntity : IEntity
	{
		int CountHouseTop { get; }
		int CountHouseBottom { get; }
		int FirstViewHouseCount { get; }
	}
}
