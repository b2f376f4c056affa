/*
 * Declares a model pairing an integer level with a TransportGasEntity holding that level's house
 * counts.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface ILevelTransportGasModel : IModel
	{
		int Level { get; }
		TransportGasEntity TransportGasEntity { get; }
	}
}
