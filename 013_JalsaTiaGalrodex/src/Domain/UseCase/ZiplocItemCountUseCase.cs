/*
 * Keeps one shared counter in a model's observable Count, which the Factory's Initialize sets to
 * zero. OnCountUpAsObservable exposes that observable value, so subscribers receive resets to zero
 * as well as increments.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Galrodex.Domain.Model;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.UseCase {

  public class ZiplocItemCountUseCase : ISingletonUseCase {

    private IZiplocItemCountModel ZiplocItemCountModel { get; set; } = new ZiplocItemCountModel();
    private ISubject<int> countChangeSubject = new Subject<int>();

    public ZiplocItemCountUseCase() { }

    private void Initialize() {
      ResetCount();
    }

    public void ResetCount() {
      ZiplocItemCountModel.Count.Value = 0;
    }

    public void CountUp() {
      // Going through Value makes the increment reach subscribers of Count.
      ZiplocItemCountModel.Count.Value++;
    }

    public int GetCount() {
      return ZiplocItemCountModel.Count.Value;
    }

    public IObservable<int> OnCountUpAsObservable() {
      return ZiplocItemCountModel.Count.AsObservable();
    }

    public class Factory : DefaultUseCaseFactory<ZiplocItemCountUseCase> {

      protected override void Initialize(ZiplocItemCountUseCase instance) {
        base.Initialize(instance);

        instance.Initialize();
      }

    }

  }

}
