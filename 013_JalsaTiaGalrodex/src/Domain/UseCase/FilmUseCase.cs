/*
 * Relays each step of handling film as its own event stream: beginning a pull, ending a pull,
 * setting the film, failing to set it and cutting it. Each command method only pushes a Unit on
 * its own subject. The matching AsObservable methods hand out read-only views of those subjects to
 * subscribers. The film model is built lazily from the film list repository on first request and
 * reused afterwards.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UniRx;

namespace JalsaTia.Galrodex.Domain.UseCase
{
    public class FilmUseCase : IUseCase
    {
        ISubject<Unit> OnBeginPullingFilmSubject { get; set; } = new Subject<Unit>();
        ISubject<Unit> OnEndPullingFilmSubject { get; set; } = new Subject<Unit>();
        ISubject<Unit> OnSetFilmSubject { get; set; } = new Subject<Unit>();
        ISubject<Unit> OnSetFilmFailedSubject { get; set; } = new Subject<Unit>();
        ISubject<Unit> OnCutFilmSubject { get; set; } = new Subject<Unit>();

        FilmTranslator FilmTranslator { get; set; }
        
        IFilmModel FilmModel { get; set; }

        IGenericRepository<FilmListEntity> FilmListRepository { get; set; }
        

        public IFilmModel GetFilmModel()
        {
            // Lazy load: the repository is read and translated only on the first call, and later
            // calls return the same instance.
            if (FilmModel == null)
            {
                FilmModel = FilmTranslator.Translate(FilmListRepository.GetEntity());
            }

            return FilmModel;
        }

        public void BeginPullingFilm()
        {
            OnBeginPullingFilmSubject.OnNext(Unit.Default);
        }

        public void EndPullingFilm()
        {
            OnEndPullingFilmSubject.OnNext(Unit.Default);
        }

        public void CutFilm()
        {
            OnCutFilmSubject.OnNext(Unit.Default);
        }

        public void PulledFilm(float width)
        {
            // The comparison is strictly greater than 200, so a width of exactly 200 fails while
            // 200.5 sets the film. Only one of the two outcomes fires per call.
            if (width > 200)
            {
                OnSetFilmSubject.OnNext(Unit.Default);
            }
            else
            {
                OnSetFilmFailedSubject.OnNext(Unit.Default);
            }
        }

        public IObservable<Unit> OnBeginPullingFilmAsObservable()
        {
            // AsObservable hides the subject, so subscribers can listen but cannot push events
            // themselves.
            return OnBeginPullingFilmSubject.AsObservable();
        }

        public IObservable<Unit> OnEndPullingFilmAsObservable()
        {
            return OnEndPullingFilmSubject.AsObservable();
        }
        public IObservable<Unit> OnSetFilmAsObservable()
        {
            return OnSetFilmSubject.AsObservable();
        }

        public IObservable<Unit> OnSetFilmFailedAsObservable()
        {
            return OnSetFilmFailedSubject.AsObservable();
        }

        public IObservable<Unit> OnCutFilmAsObservable()
        {
            return OnCutFilmSubject.AsObservable();
        }


        public class Factory : DefaultUseCaseFactory<FilmUseCase>
        {
            protected override void Initialize(FilmUseCase instance)
            {
                base.Initialize(instance);

                // The translator is created directly here, not through a translator factory as in
                // the other use cases.
                instance.FilmTranslator = new FilmTranslator();
            	instance.FilmListRepository = new GenericRepository<FilmListEntity>.Factory().Create();
            }
        }
    }
}
