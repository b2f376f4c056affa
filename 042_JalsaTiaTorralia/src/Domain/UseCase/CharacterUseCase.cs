/*
 * Chooses the character sprite for a game level, a difficulty and a character state. It reads one
 * character list from a repository that the factory creates.
 */
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class CharacterUseCase : ICharacterUseCase
    {

        void Initialize()
        {

        }

        private IGenericRepository<CharacterEntityList> CharacterEntityListRepository { get; set; }

        public Sprite GetSprite(GameLevel gameLevel, int difficultyLevel, CharacterState state)
        {
            // All three fields must match. The first match wins, and no match throws
            // InvalidOperationException, so each level, difficulty and state combination that is
            // used needs a record.
            return CharacterEntityListRepository.GetEntity().List.First(entity =>
                entity.GameLevel == gameLevel && entity.DifficultyLevel == difficultyLevel &&
                entity.CharacterState == state).Sprite;
        }

        public class Factory : DefaultUseCaseFactory<CharacterUseCase>
        {
            protected override void Initialize(CharacterUseCase instance)
            {
                base.Initialize(instance);
                instance.CharacterEntityListRepository = new GenericRepository<CharacterEntityList>.Factory().Create();
                instance.Initialize();
            }
        }
    }
}
