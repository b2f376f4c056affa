/*
 * Relays a silhouette-selection signal. SelectSilhouette pushes a Unit into a plain subject, and
 * OnSelectSilhouetteAsObservable exposes it read-only. Nothing is stored or replayed, so an
 * observer subscribing after the call misses that signal.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torvivan.Data.AssetReader.Resources;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.Enumerates.Menu;
using UniRx;
using UnityEngine;
using CAFU.Core.Utility;
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Model;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class SilhouetteMenuUseCase : IUseCase
    {
        Subject<Unit> OnSelectSilhouette { get; set; }

        public class Factory : DefaultUseCaseFactory<SilhouetteMenuUseCase>
        {
            protected override void Initialize(SilhouetteMenuUseCase instance)
            {
                base.Initialize(instance);
                instance.OnSelectSilhouette = new Subject<Unit>();
            }
        }

        public void SelectSilhouette()
        {
            OnSelectSilhouette.OnNext(Unit.Default);
        }

        public IObservable<Unit> OnSelectSilhouetteAsObservable()
        {
            return OnSelectSilhouette.AsObservable();
        }
    }
}
