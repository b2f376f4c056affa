/*
 * Returns the evaluation regulation entity for a scene by forwarding the lookup to a data store.
 * The Factory creates that store while it initializes each repository, so an instance must come
 * from the Factory.
 */
using CAFU.Core.Data.DataStore;
using CAFU.Core.Domain.Repository;
using JalsaTia.SolnoNex.Data.DataStore;
using JalsaTia.SolnoNex.Data.DataStore.Scene;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Repository
{
    public class EvaluationRegulationRepository : IRepository
    {
        public class Factory : DefaultRepositoryFactory<EvaluationRegulationRepository>
        {
            protected override void Initialize(EvaluationRegulationRepository instance)
            {
                base.Initialize(instance);

                // This is the only place the store is assigned; an instance built any other way
                // has a null store, and GetEvaluationRegulationEntity throws
                // NullReferenceException.
                instance.EvaluationRegulationDataStore = new SceneDataStoreFactory<EvaluationRegulationDataStore>().Create();
            }
        }

        IEvaluationRegulationDataStore EvaluationRegulationDataStore { get; set; }

        public IEvaluationRegulationEntity GetEvaluationRegulationEntity(SceneName sceneName) => EvaluationRegulationDataStore.GetEvaluationRegulationEntity(sceneName);
    }
}
