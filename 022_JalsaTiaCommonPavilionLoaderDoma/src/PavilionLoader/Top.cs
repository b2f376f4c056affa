/*
 * Makes the Top project's context current, clears the cached routing and scene data store
 * instances, and moves to the Top_Main scene through a new TransitionUseCase.
 */
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Routing.Data.DataStore;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Common.Transition.Domain.UseCase;
using System.Linq;
using UnityModule.ContextManagement;

namespace JalsaTia.Common.PavilionLoader.Domain.UseCase.PavilionLoader
{
    public class Top: IPavilionLoader
    {
        public Top()
        {
            // Do nothing
        }

        public void Load()
        {
            // First throws if ProjectName.Top has no entry in the list.
            var context = ProjectContextEntityList.Instance.List.First(x => x.Key == ProjectName.Top).Value;
            ContextManager.CurrentProject = context;

            Factory<RoutingUseCase>.Destroy();
            Factory<AssetBundleSceneDataStore>.Destroy();
            Factory<InBuildSceneDataStore>.Destroy();

            // A new factory call creates the use case that performs the scene change.
            var transitionUseCase = new TransitionUseCase.Factory().Create();
            transitionUseCase.Transition("Top_Main");
        }
    }
}
