/*
 * Declares how to fetch the evaluation regulation entity, with its three star values, for one
 * scene.
 */
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Data.DataStore
{
	public interface IEvaluationRegulationDataStore
	{

		IEvaluationRegulationEntity GetEvaluationRegulationEntity (SceneName sceneName);
	}
}
