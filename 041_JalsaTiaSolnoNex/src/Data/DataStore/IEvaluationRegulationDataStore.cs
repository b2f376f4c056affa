/*
 * Looks up the star regulation entity, with its Star3, Star2 and Star1 values, for one scene.
 */
using CAFU.Core.Data;
using CAFU.Core.Data.Entity;
using JalsaTia.SolnoNex.Data.DataStore;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Data.DataStore
{
    public interface IEvaluationRegulationDataStore
    {
        IEvaluationRegulationEntity GetEvaluationRegulationEntity(SceneName sceneName);
    }
}
