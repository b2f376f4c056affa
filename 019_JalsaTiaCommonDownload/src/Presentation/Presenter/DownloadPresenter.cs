/*
 * Connects the download scene's views to three use cases: download and progress, download outcome
 * events, and scene routing. The extension methods let any IDownloadEventPresenter forward outcome
 * calls to its event use case, and DownloadPresenter meets that contract through its public
 * property. Its factory builds every use case. After that the presenter mostly passes calls
 * through, reading the initial scene name from the current project context whenever routing is
 * involved.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using UnityModule.ContextManagement;
using UnityModule.AssetBundleManagement;
using UnityEngine.SceneManagement;
using UniRx;
using JalsaTia.Common.Download.Domain;
using JalsaTia.Common.Download.Domain.UseCase;
using CAFU.Routing.Domain.Model;
using UnityEngine;
using System.Linq;
using JalsaTia.Common.Dialog.Presentation.Presenter;

namespace JalsaTia.Common.Download.Presentation.Presenter {
    public interface IDownloadEventPresenter: IPresenter {
        IDownloadEventUseCase DownloadEventUseCase {get;}
    }

    /// <summary>
    /// Each method only forwards to presenter.DownloadEventUseCase, so that property must be set
    /// before any of these is called.
    /// </summary>
    public static class DownloadEventPresenterExtension {
        public static IObservable<Unit> OnFinishDownloadAsObservable ( this IDownloadEventPresenter presenter ) {
            return presenter.DownloadEventUseCase.OnFinishDownloadAsObservable;
        }

        public static IObservable<Unit> OnCloseErrorDialogAsObservable ( this IDownloadEventPresenter presenter ) {
            return presenter.DownloadEventUseCase.OnCloseErrorDialogAsObservable;
        }

        public static void FinishDownloadSuccess( this IDownloadEventPresenter presenter ) {
            presenter.DownloadEventUseCase.FinishDownloadSuccess();
        }
        public static void FinishDownloadError( this IDownloadEventPresenter presenter, Exception exception ) {
            presenter.DownloadEventUseCase.FinishDownloadError(exception);
        }
        public static void CloseErrorDialog ( this IDownloadEventPresenter presenter ) {
            presenter.DownloadEventUseCase.CloseErrorDialog();
        }
    }

    public class DownloadPresenter: IDialogControllablePresenter, IDownloadEventPresenter {
        public class Factory: DefaultPresenterFactory<DownloadPresenter> {
            protected override void Initialize( DownloadPresenter instance ) {
                base.Initialize( instance );

                // Creating DownloadUseCase here runs its Initialize, which fetches the Loader for
                // the current project, so the project context must already be in place when the
                // presenter is built.
                instance.DownloadUseCase = new DownloadUseCase.Factory().Create();
                instance.DownloadEventUseCase = new DownloadEventUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
        public DownloadPresenter() {}

        IDownloadUseCase DownloadUseCase {
            get; set;
        }
        public IRoutingUseCase RoutingUseCase {
            get; set;
        }
        public IDownloadEventUseCase DownloadEventUseCase {
            get; set;
        }
        /// <summary>
        /// Returns an empty stream when the download use case found no Loader.
        /// </summary>
        public IObservable<float> OnChangeProgressAsObservable () {
            return DownloadUseCase.OnChangeProgressAsObservable();
        }

        /// <summary>
        /// Maps routing's load-scene notifications for the project's initial scene to Unit values,
        /// dropping whatever payload routing supplies.
        /// </summary>
        public IObservable<Unit> OnFinishLoadInitialSceneAsObservable () {
           var context = ContextManager.CurrentProject.As<IDownloadableProjectContext>();
           return RoutingUseCase.OnLoadSceneAsObservable(context.InitialSceneName).AsUnitObservable();
        }

        public IObservable<Unit> DownloadAsObservable () {
            return DownloadUseCase.DownloadAsObservable();
        }

        public void ReadyToDownload () {
            DownloadUseCase.ReadyToDownload();
        }

        public IObservable<Unit> OnReadyToDownloadAsObservable () {
            return DownloadUseCase.OnReadyToDownloadAsObservable();
        }

        /// <summary>
        /// Called by the controller after a successful download.
        /// </summary>
        public void TransitionScene () {
            var context = ContextManager.CurrentProject.As<IDownloadableProjectContext>();
            // LoadSceneMode.Single makes Unity close the scenes already loaded, this download
            // scene included, once the initial scene loads.
            RoutingUseCase.LoadScene( context.InitialSceneName, LoadSceneMode.Single );
        }

        public void DismissScene () {
            // Called after the error dialog closes; it unloads only this scene, by the name held
            // in Constants.
            RoutingUseCase.UnloadScene( Domain.Constants.SCENE_NAME );
        }
    }
}
