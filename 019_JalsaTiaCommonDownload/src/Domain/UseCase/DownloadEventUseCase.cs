/*
 * Turns download outcomes and error-dialog closing into UniRx events for subscribers to react to.
 * The factory must create both subjects, because the constructor leaves them unset. Success pushes
 * a value on the finish subject. An error terminates that subject and installs a new one. Closing
 * the dialog pushes on its own subject, which is never replaced.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Common.Download.Domain.UseCase {
    public interface IDownloadEventUseCase : ISingletonUseCase {

        IObservable<Unit> OnFinishDownloadAsObservable { get; }
        IObservable<Unit> OnCloseErrorDialogAsObservable { get; }

        void FinishDownloadSuccess ();
        void FinishDownloadError (Exception exception);
        void CloseErrorDialog ();
    }

    public class DownloadEventUseCase: IDownloadEventUseCase {
        public class Factory: DefaultUseCaseFactory<DownloadEventUseCase> {
            protected override void Initialize( DownloadEventUseCase instance ) {
                base.Initialize( instance );

                // Without these assignments the event methods would throw a
                // NullReferenceException, since the public constructor sets nothing.
                instance.FinishDownloadSubject = new Subject<Unit>();
                instance.CloseErrorDialogSubject = new Subject<Unit>();
            }
        }

        public DownloadEventUseCase() {}

        Subject<Unit> CloseErrorDialogSubject {
            get; set;
        }

        Subject<Unit> FinishDownloadSubject {
            get; set;
        }
        public IObservable<Unit> OnFinishDownloadAsObservable {
            // Defer reads FinishDownloadSubject at subscribe time, so a subscription made after an
            // error attaches to the replacement subject instead of the terminated one.
            get {return Observable.Defer(() => FinishDownloadSubject);}
        }
        public IObservable<Unit> OnCloseErrorDialogAsObservable {
            // This returns the subject directly with no Defer, which works because this subject is
            // never swapped.
            get {return CloseErrorDialogSubject;}
        }

        public void FinishDownloadSuccess () {
            FinishDownloadSubject.OnNext(Unit.Default);
        }
        /// <summary>
        /// OnError terminates the subject, so a fresh subject replaces it for later successes or errors.
        /// </summary>
        public void FinishDownloadError (Exception exception) {
            FinishDownloadSubject.OnError(exception);
            FinishDownloadSubject = new Subject<Unit>();
        }
        public void CloseErrorDialog () {
            CloseErrorDialogSubject.OnNext(Unit.Default);
        }
    }
}
