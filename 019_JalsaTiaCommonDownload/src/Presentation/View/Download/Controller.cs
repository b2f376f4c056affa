/*
 * Drives the download scene's flow from the singleton Controller, whose Presenter every view
 * reaches through GetPresenter. On start, the ready signal launches the download and reports
 * success or failure as outcome events. Success loads the initial scene, failure shows an error
 * dialog, and closing that dialog unloads this scene. On destroy it activates the shared
 * EventActivator.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using JalsaTia.Common.Download.Presentation.Presenter;
using System;
using UnityModule.Singleton;
using UnityModule;

namespace JalsaTia.Common.Download.Presentation.View.Download {
    public static class ViewExtension {
        public static DownloadPresenter GetPresenter(this IView view) {
            return Controller.Instance.Presenter;
        }
    }

    public class Controller: Controller<Controller, DownloadPresenter, DownloadPresenter.Factory> {
        protected override void OnStart () {
            base.OnStart();

            // SelectMany starts a download for each ready signal, and a download error ends this
            // chain and is forwarded as an outcome error.
            this.GetPresenter().OnReadyToDownloadAsObservable()
            .SelectMany(_ => this.GetPresenter().DownloadAsObservable())
            .Subscribe(
                _ => {this.GetPresenter().FinishDownloadSuccess();},
                e => {this.GetPresenter().FinishDownloadError(e);}
            );

            // An outcome error terminates this subscription, so it shows the dialog at most once
            // per subscription.
            this.GetPresenter().OnFinishDownloadAsObservable()
            .Subscribe(
                _ => {this.GetPresenter().TransitionScene();},
                e => {this.GetPresenter().ShowErrorDialog();}
            )
            .AddTo(this);

            this.GetPresenter().OnCloseErrorDialogAsObservable()
            .Subscribe(_ => {this.GetPresenter().DismissScene();})
            .AddTo(this);
        }

        protected override void OnDestroy() {
            base.OnDestroy();

            Singleton<EventActivator>.Instance.Activate();
        }
    }
}
