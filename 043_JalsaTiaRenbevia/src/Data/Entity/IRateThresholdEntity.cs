/*
 * Declares an entity exposing three read-only float rates: normal, medium and high.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	public interface IRateThresholdEntity : IEntity
	{
		float NormalRate { get; }
		float MediumRate { get; }
		float HighRate { get; }
	}
}
