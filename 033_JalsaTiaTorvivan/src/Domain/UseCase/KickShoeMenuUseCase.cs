/*
 * Relays a character-selection signal: SelectCharacter pushes a Unit into a plain subject, and
 * OnSelectCharacterAsObservable exposes it read-only. A plain subject keeps no history, so only
 * observers already subscribed when SelectCharacter runs receive the signal.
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
    public class KickShoeMenuUseCase : IUseCase
    {
        Subject<Unit> OnSelectCharacter { get; set; }

        public class Factory : DefaultUseCaseFactory<KickShoeMenuUseCase>
        {
            protected override void Initialize(KickShoeMenuUseCase instance)
            {
                base.Initialize(instance);
                instance.OnSelectCharacter = new Subject<Unit>();
            }
        }

        public void SelectCharacter()
        {
            OnSelectCharacter.OnNext(Unit.Default);
        }

        public IObservable<Unit> OnSelectCharacterAsObservable()
        {
            return OnSelectCharacter.AsObservable();
        }
    }
}
