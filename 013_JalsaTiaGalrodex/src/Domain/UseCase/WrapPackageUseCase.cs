/*
 * Hands out wrap models per wrap type, building each from the repository entity and translator on
 * first request and caching it, and broadcasts moving and film-pulling signals through UniRx
 * subjects. The nested Factory supplies the translator and repository, so GetWrapModel depends on
 * the instance coming from it. StartMoving and StopMoving share the Moving flag, so their signals
 * alternate and repeated calls in the same state emit nothing, while InitPullingFilm emits on
 * every call.
 */
using CAFU.Core;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.UseCase {

  public class WrapPackageUseCase : IUseCase {

    /// <summary>
    /// Per-type cache: after the first lookup a type is served from here without reading the
    /// repository again.
    /// </summary>
    private IDictionary<WrapType, IWrapModel> WrapModelMap = new Dictionary<WrapType, IWrapModel>();

    private ISubject<Unit> StartMovingSubject { get; set; } = new Subject<Unit>();
    private ISubject<Unit> StopMovingSubject { get; set; } = new Subject<Unit>();
    private ISubject<Unit> InitPullingFilmSubject { get; set; } = new Subject<Unit>();

    public WrapPackageUseCase() { }

    private WrapTranslator WrapTranslator { get; set; }

    private IGenericRepository<WrapEntityList> WrapRepository { get; set; }

    private bool Moving { get; set; }

    public IWrapModel GetWrapModel(WrapType wrapType) {
      if (!WrapModelMap.ContainsKey(wrapType)) {
        WrapEntity entity = WrapRepository.GetEntity().GetChildEntity<WrapEntity, WrapType>(wrapType);
        WrapModelMap[wrapType] = WrapTranslator.Translate(wrapType, entity);
      }

      return WrapModelMap[wrapType];
    }

    public void StartMoving() {
      // This guard makes StartMoving idempotent, so a second call before StopMoving emits no
      // second start signal.
      if (Moving) {
        return;
      }
      Moving = true;
      StartMovingSubject.OnNext(Unit.Default);
    }

    public void StopMoving() {
      if (!Moving) {
        return;
      }
      Moving = false;
      StopMovingSubject.OnNext(Unit.Default);
    }

    public void InitPullingFilm() {
      // There is no state guard here, so each call reaches subscribers.
      InitPullingFilmSubject.OnNext(Unit.Default);
    }

    public IObservable<Unit> OnStartMovingAsObservable() {
      return StartMovingSubject.AsObservable();
    }

    public IObservable<Unit> OnStopMovingAsObservable() {
      return StopMovingSubject.AsObservable();
    }

    public IObservable<Unit> OnInitPullingFilmAsObservable() {
      return InitPullingFilmSubject.AsObservable();
    }

    public class Factory : DefaultUseCaseFactory<WrapPackageUseCase> {

      protected override void Initialize(WrapPackageUseCase instance) {
        base.Initialize(instance);

        instance.WrapTranslator = new DefaultTranslatorFactory<WrapTranslator>().Create();

        instance.WrapRepository = new GenericRepository<WrapEntityList>.Factory().Create();
      }

    }

  }

}
