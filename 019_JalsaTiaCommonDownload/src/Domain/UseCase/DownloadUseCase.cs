/*
 * Wraps an asset-bundle Loader for the current project context, plus a ready signal that gates the
 * download. The factory calls Initialize, which fetches the Loader and creates the ready subject.
 * ReadyToDownload then emits on that subject, and callers chain DownloadAsObservable after it. If
 * no Loader was obtained, the progress stream falls back to an empty one.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityModule;
using UnityModule.AssetBundleManagement;
using UnityModule.ContextManagement;
using UnityEngine;

namespace JalsaTia.Common.Download.Domain.UseCase {
    public interface IDownloadUseCase : IUseCase {
        IObservable<float> OnChangeProgressAsObservable ();
        void ReadyToDownload ();
        IObservable<Unit> OnReadyToDownloadAsObservable ();
        IObservable<Unit> DownloadAsObservable ();
    }

    public class DownloadUseCase: IDownloadUseCase {
        public class Factory: DefaultUseCaseFactory<DownloadUseCase> {
            protected override void Initialize( DownloadUseCase instance ) {
                base.Initialize( instance );
                instance.Initialize();
            }
        }

        public DownloadUseCase() {}

        Loader Loader {
            get; set;
        }
        Subject<Unit> ReadyToDownloadSubject {
            get; set;
        }

        public IObservable<float> OnChangeProgressAsObservable () {
            // Empty completes at once without values, so a progress bar subscribed here never
            // moves.
            if (Loader == null) return Observable.Empty<float>();
            return Loader.OnChangeProgressAsObservable();
        }

        public void ReadyToDownload () {
            // The subject is hot, so a ready signal sent before anyone subscribes to
            // OnReadyToDownloadAsObservable is lost.
            ReadyToDownloadSubject.OnNext(Unit.Default);
        }

        public IObservable<Unit> OnReadyToDownloadAsObservable () {
            return ReadyToDownloadSubject.AsObservable();
        }

        public IObservable<Unit> DownloadAsObservable () {
            // Unlike the progress method this has no null check, so it relies on Initialize having
            // obtained a Loader.
            return Loader.DownloadAllAsObservable();
        }

        void Initialize () {
            Loader = Loader.GetInstance<IDownloadableProjectContext>(ContextManager.CurrentProject.As<IDownloadableProjectContext>());
            // Created after the Loader lookup, and only here, so every call below needs the
            // factory to have run Initialize first.
            ReadyToDownloadSubject = new Subject<Unit>();
        }
    }
}
