/*
 * Defines the contract between view and domain. Four getters hand out the band and label prefabs.
 * Four void methods signal the begin and end of the start and finish bands, and four observables
 * let listeners react to those signals.
 */
namespace JalsaTia.Common.PunctualBand.Domain.UseCase
{
    using System;
    using CAFU.Core.Domain.UseCase;
    using JalsaTia.Common.PunctualBand.Data.Entity;
    using UniRx;
    using UnityEngine;

    public interface IPunctualBandUseCase : IUseCase
    {
        GameObject GetBandStartPrefab();

        GameObject GetBandFinishPrefab();

        GameObject GetLabelStartPrefab();

        GameObject GetLabelFinishPrefab();

        void OnBeginStart();

        void OnEndStart();

        void OnBeginFinish();

        void OnEndFinish();

        IObservable<Unit> OnBeginStartAsObservable();

        IObservable<Unit> OnEndStartAsObservable();

        IObservable<Unit> OnBeginFinishAsObservable();

        IObservable<Unit> OnEndFinishAsObservable();
    }
}
