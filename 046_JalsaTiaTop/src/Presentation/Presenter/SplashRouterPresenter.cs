/*
 * Chooses the first scene after the splash. If the launch carried a pavilion URL with the accepted
 * custom schema, the pavilion loader takes over. Otherwise the Main scene loads additively and the
 * router scene removes itself once Main has loaded. The project context is set just before the
 * Main scene request, so Main starts with the launcher project current. The factory supplies every
 * use case and must run before LoadFirstScene.
 */
#region

using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Download.Domain.UseCase;
using JalsaTia.Common.Download.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Application.Extension;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.UseCase;
using System;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.Model;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Projects.Data.Entity;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule.ContextManagement;

#endregion

namespace JalsaTia.Top.Presentation.Presenter
{
    /// <inheritdoc />
    /// <summary>
    /// Presenter for SplashRouterController
    /// </summary>
    public class SplashRouterPresenter : IDownloadEventPresenter
    {
        #region Properties

        /// <summary>
        ///     DynamicLinkUseCase property
        /// </summary>
        private IDynamicLinkUseCase DynamicLinkUseCase { get; set; }

        /// <summary>
        ///     PavilionLoaderUseCase property
        /// </summary>
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        /// <summary>
        ///     RoutingUseCase property
        /// </summary>
        private IRoutingUseCase RoutingUseCase { get; set; }

        /// <summary>
        ///     DownloadEventUseCase property
        /// </summary>
        public IDownloadEventUseCase DownloadEventUseCase { get; private set; }

        #endregion Properties

        #region Member Methods

        /// <summary>
        ///     Load first scene
        /// </summary>
        public void LoadFirstScene()
        {
            // Only a launch whose link carries the pavilion URL query can skip the Main scene.
            if (DynamicLinkUseCase.IncludeLaunchPavilionUrlQuery())
            {
                // ディープリンクを使用して起動した場合

                var uri = DynamicLinkUseCase.LaunchPavilionUrl();
                // A URL without the accepted custom schema is not handed to the pavilion loader.
                // It goes to the warning branch instead.
                if (PavilionLoaderUseCase.IsIncludedCustomSchema(uri))
                {
                    PavilionLoaderUseCase.LoadWithURI(uri);
                }
                else
                {
                    // The rejected URL is logged with its original string, and start-up falls back
                    // to the normal Main scene path, so the app still opens.
                    Debug.LogWarning($"Lunach pavilion url: {uri.OriginalString} is disabled");
                    LoadMainScene();
                }
            }
            else
            {
                LoadMainScene();
            }
        }

        /// <summary>
        ///     Load main scene
        /// </summary>
        public void LoadMainScene()
        {
            // Sets the project context before the Main scene is requested, so the code reached
            // from that load sees the launcher project as current.
            SetCurrentProject();
            // The router scene is unloaded only inside the subscription, after the load observable
            // emits. It therefore stays loaded until the Main scene request reports back.
            RoutingUseCase.LoadSceneAsObservable(SceneName.Main, LoadSceneMode.Additive)
                .Subscribe(_ => { RoutingUseCase.UnloadScene(SceneName.Splash_Router); });
        }

        /// <summary>
        ///     Set project before routing to Top scene
        /// </summary>
        private static void SetCurrentProject()
        {
            // First throws InvalidOperationException when no entry has the launcher service key,
            // so that entry must exist before LoadMainScene runs.
            var existManagerServerUrl = ProjectContextEntityList.Instance
                .List.First(x => x.Key == ProjectName.ZennovikLauncherService);
            
            // Stores the matched entry's value as the global current project.
            ContextManager.CurrentProject = existManagerServerUrl.Value;
        }

        #endregion Member Methods

        #region Factory

        /// <summary>
        /// Factory class for SplashRouterPresenter
        /// </summary>
        public new class Factory : DefaultPresenterFactory<SplashRouterPresenter>
        {
            /// <summary>
            /// Initialize process
            /// </summary>
            /// <param name="instance">SplashRouterPresenter instance</param>
            protected override void Initialize(SplashRouterPresenter instance)
            {
                base.Initialize(instance);

                // This property is public, unlike the other use cases, and is the one exposed
                // through the download event presenter interface.
                instance.DownloadEventUseCase = new DownloadEventUseCase.Factory().Create();
                instance.DynamicLinkUseCase = new DynamicLinkUseCase.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }

        #endregion Factory
    }
}
