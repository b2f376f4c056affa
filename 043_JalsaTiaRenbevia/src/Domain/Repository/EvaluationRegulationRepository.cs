/*
 * Fetches the evaluation regulation entity for a scene from a scene data store. The store is
 * assigned only in the nested Factory's Initialize, after base initialization, so instances must
 * come from Factory; one built with the empty constructor has no store and its lookup fails.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Utility;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.DataStore;
using JalsaTia.Renbevia.Data.DataStore.Scene;
using JalsaTia.Renbevia.Data.Entity;

namespace JalsaTia.Renbevia.Domain.Repository
{
    public class EvaluationRegulationRepository : IRepository
    {
        private IEvaluationRegulationDataStore EvaluationRegulationDataStore { get; set; }

        public EvaluationRegulationRepository()
        {
        }

        public IEvaluationRegulationEntity GetEvaluationRegulationEntity(SceneName sceneName)
        {
            return EvaluationRegulationDataStore.GetEvaluationRegulationEntity(sceneName);
        }
        
        public class Factory : DefaultRepositoryFactory<EvaluationRegulationRepository>
        {
            protected override void Initialize(EvaluationRegulationRepository instance)
            {
                base.Initialize(instance);
                instance.EvaluationRegulationDataStore = new SceneDataStoreFactory<EvaluationRegulationDataStore>().Create();
            }
        }
    }
}
