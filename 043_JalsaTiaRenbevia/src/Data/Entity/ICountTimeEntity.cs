/*
 * Declares an entity exposing one read-only maximum count time as a float.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	public interface ICountTimeEntity : IEntity
	{
		float MaxCountTime { get; }
	}
}
