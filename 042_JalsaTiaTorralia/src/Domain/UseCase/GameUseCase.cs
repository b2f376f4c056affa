/*
 * Returns the plate sprite for the current game level and difficulty. Both values are public
 * settable state on the use case and are not passed as arguments.
 */
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class GameUseCase : IGameUseCase
    {
        private IGenericRepository<GameLevelPlateEntityList> GameLevelPlateEntityListRepository { get; set; }

        /// <summary>
        /// Callers must set both properties before GetPlateSprite, because the lookup reads them at
        /// call time.
        /// </summary>
        public GameLevel GameLevel { get; set; }
        public int DifficultyLevel { get; set; }

        void Initialize()
        {

        }

        public Sprite GetPlateSprite()
        {
            // First throws InvalidOperationException when no record matches both the level and the
            // difficulty, including the case of default values that were never set.
            return GameLevelPlateEntityListRepository.GetEntity().List
                .First(entity => entity.GameLevel == GameLevel && entity.DifficultyLevel == DifficultyLevel).PlateSprite;
        }

        public class Factory : DefaultUseCaseFactory<GameUseCase>
        {
            protected override void Initialize(GameUseCase instance)
            {
                base.Initialize(instance);
                instance.GameLevelPlateEntityListRepository = new GenericRepository<GameLevelPlateEntityList>.Factory().Create();
                instance.Initialize();
            }
        }
    }
}
