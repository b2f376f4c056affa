/*
 * Emits ids of items to spawn on a repeating timer whose period comes from the repository. It
 * picks at random among the given ids but forces the correct id after too many misses in a row.
 * StartSpawn stores the candidates and correct id and restarts the timer, ResumeSpawn restarts it
 * with the stored ones, and StopSpawn disposes it. SetRushMode swaps in the rush period and miss
 * limit and restarts the timer at once. StepSpawn only signals its own subscribers and does not
 * touch the timer.
 */
using System;
using UnityEngine;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Domain.Translator;
using CAFU.Core.Domain.Translator;
using UniRx;

namespace JalsaTia.Galrodex.Domain.UseCase {
  public class ZiplocItemSpawnerUseCase : IUseCase {

    private IZiplocItemSpawnerModel ZiplocItemSpawnerModel { get; set; }
    private IGenericRepository<ZiplocItemSpawnerEntity> ZiplocItemSpawnerRepository { get; set; }
    private ZiplocItemSpawnerTranslator ZiplocItemSpawnerTranslator { get; set; }
    private ISubject<int> SpawnSubject { get; set; } = new Subject<int>();
    private ISubject<Unit> StepSpawnSubject { get; set; } = new Subject<Unit>();
    private IObservable<long> TimerObservable { get; set; }
    private IDisposable TimerStream { get; set; }
    private int[] SpawnIds { get; set; }
    private int CorrectId { get; set; }
    private int ConsectiveIncorrectTimes { get; set; }

    private bool Rush { get; set; }

    public ZiplocItemSpawnerUseCase() { }

    private void Initialize() {
      ZiplocItemSpawnerEntity entity = ZiplocItemSpawnerRepository.GetEntity();
      ZiplocItemSpawnerModel = ZiplocItemSpawnerTranslator.Translate(entity);

      // Observable.Interval first fires one full period after subscribing, so every restart below
      // delays the next spawn by a whole span.
      TimerObservable = Observable.Interval(TimeSpan.FromSeconds(ZiplocItemSpawnerModel.Span));
    }

    public void StartSpawn(int[] spawnIds, int correctId) {
      SpawnIds = spawnIds;
      CorrectId = correctId;
      // Disposing first keeps at most one timer subscription alive, so a second StartSpawn cannot
      // double the spawn rate.
      TimerStream?.Dispose();
      TimerStream = TimerObservable.Subscribe(OnSpawnTime);
    }

    public void ResumeSpawn() {
      TimerStream?.Dispose();
      TimerStream = TimerObservable.Subscribe(OnSpawnTime);
    }

    public void StopSpawn() {
      TimerStream?.Dispose();
    }

    public void SetRushMode(bool rush) {
      // Returning on an unchanged mode avoids restarting the timer and resetting the wait before
      // the next spawn.
      if (Rush == rush) {
        return;
      }
      Rush = rush;

      TimerStream?.Dispose();
      TimerObservable = Observable.Interval(TimeSpan.FromSeconds(Rush ? ZiplocItemSpawnerModel.RushSpan : ZiplocItemSpawnerModel.Span));
      TimerStream = TimerObservable.Subscribe(OnSpawnTime);
    }

    public void StepSpawn() {
      StepSpawnSubject.OnNext(Unit.Default);
    }

    public IObservable<int> OnSpawnAsObservable() {
      return SpawnSubject.AsObservable();
    }

    public IObservable<Unit> OnStepSpawnAsObservable() {
      return StepSpawnSubject.AsObservable();
    }

    private void OnSpawnTime(long time) {
      int maximumIncorrectTimes = Rush ? ZiplocItemSpawnerModel.RushMaximumIncorrectTimes : ZiplocItemSpawnerModel.MaximumIncorrectTimes;
      // With a limit of 2, two wrong picks in a row make the next tick emit CorrectId without a
      // random pick, so no more than two wrong ids come in a row. A limit of 0 makes every tick
      // emit CorrectId.
      if (ConsectiveIncorrectTimes >= maximumIncorrectTimes) {
        ConsectiveIncorrectTimes = 0;
        SpawnSubject.OnNext(CorrectId);
        return;
      }
      int spawnId = SpawnIds[UnityEngine.Random.Range(0, SpawnIds.Length)];
      if (CorrectId != spawnId) {
        ConsectiveIncorrectTimes++;
      } else {
        ConsectiveIncorrectTimes = 0;
      }
      SpawnSubject.OnNext(spawnId);
    }

    public class Factory : DefaultUseCaseFactory<ZiplocItemSpawnerUseCase> {

      protected override void Initialize(ZiplocItemSpawnerUseCase instance) {
        base.Initialize(instance);

        instance.ZiplocItemSpawnerRepository = new GenericRepository<ZiplocItemSpawnerEntity>.Factory().Create();
        instance.ZiplocItemSpawnerTranslator = new DefaultTranslatorFactory<ZiplocItemSpawnerTranslator>().Create();

        instance.Initialize();
      }

    }

  }

}
