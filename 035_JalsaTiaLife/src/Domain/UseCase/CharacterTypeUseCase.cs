/*
 * Keeps the currently selected character type in a GenericStateModel and exposes it both as a
 * current value and as a stream of changes. SelectCharacterType forwards to the model's Change.
 * OnSelectCharacterType returns the model's change observable. The model exists only after Factory
 * has created it, so instances must come from Factory.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Model;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase
{
    public class CharacterTypeUseCase : ICharacterTypeUseCase
    {
        private GenericStateModel<CharacterType> CharacterType { get; set; }
        public CharacterType CurrentCharacterType => CharacterType.GetCurrent();

        public void SelectCharacterType(CharacterType characterType)
        {
            CharacterType.Change(characterType, true);
        }

        public IObservable<CharacterType> OnSelectCharacterType()
        {
            return CharacterType.OnChangeAsObservable();
        }

        private void Initialize()
        {
        }

        public class Factory : DefaultUseCaseFactory<CharacterTypeUseCase>
        {
            protected override void Initialize(CharacterTypeUseCase instance)
            {
                base.Initialize(instance);

                instance.CharacterType = new GenericStateModel<CharacterType>();

                instance.Initialize();
            }
        }
    }
}
