/*
 * Declares an entity holding three read-only integer values, one per star rank.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	public interface IEvaluationRegulationEntity : IEntity
	{
		int Star3 { get; }
		int Star2 { get; }
		int Star1 { get; }
	}
}
