/*
 * Makes the chosen project's context current and points both of its asset bundle URL resolvers at
 * the application's resolver. It then tears down the cached loader, routing, scene data store and
 * transition instances. Finally it routes to the Common_Download scene, adding it alongside the
 * open scenes or replacing them depending on whether a project was already current.
 */
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Routing.Data.DataStore;
using CAFU.Routing.Domain.Model;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Projects.Data.Entity;
using JalsaTia.Common.Transition.Domain.UseCase;
using System.Linq;
using UniRx;
using UnityEngine.SceneManagement;
using UnityModule.AssetBundleManagement;
using UnityModule.ContextManagement;

namespace JalsaTia.Common.PavilionLoader.Domain.UseCase.PavilionLoader
{
    public class CAFUPavilion: IPavilionLoader
    {
        public CAFUPavilion(ProjectName projectName)
        {
            ProjectName = projectName;
        }

        private ProjectName ProjectName { get; }

        public void Load()
        {
            // First throws if the list holds no entry for this project name.
            var context = ProjectContextEntityList.Instance.List.First(x => x.Key == ProjectName).Value;
            // Read before the assignment below: if a project was already open, the download scene
            // is loaded additively instead of replacing every open scene.
            var reopenActiveScene = ContextManager.CurrentProject != null;
            ContextManager.CurrentProject = context;
            ContextManager.CurrentProject.As<IDownloadableProjectContext>().AssetBundleURLResolver = ApplicationContextEntity.Instance.GetURLResolver();
            ContextManager.CurrentProject.As<IDownloadableProjectContext>().AssetBundleURLResolverSingleManifest = ApplicationContextEntity.Instance.GetURLResolver();

            // Clears the factory-held instances before the RoutingUseCase below is created.
            Loader.DestroyAllInstance();
            Factory<RoutingUseCase>.Destroy();
            Factory<AssetBundleSceneDataStore>.Destroy();
            Factory<InBuildSceneDataStore>.Destroy();
            Factory<TransitionUseCase>.Destroy();

            var useCase = new RoutingUseCase.Factory().Create();
            useCase.OnUnloadSceneAsObservable("Common_Download").Subscribe(_ => { });
            useCase.LoadScene("Common_Download", reopenActiveScene ? LoadSceneMode.Additive : LoadSceneMode.Single);
        }
    }
}
